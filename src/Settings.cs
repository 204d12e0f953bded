namespace MinoVia
{
	public class Settings
	{
		public bool bRegistered = false;
		public int score3 = 1;
		public int score4 = 1;
		public int score5 = 2;
		public int score6 = 3;
		public int score7 = 5;
		public int score8 = 11;
		public int percVowel = 35;
		public bool CheckPosition = true;
	}
}
