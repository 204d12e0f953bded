/*
 * Declares the callback signatures for errors, chat updates, game status, game launch, randomizing
 * and ready state; rounds, seconds and ready flags are passed as strings.
 */
namespace MinoVia
{
	public delegate void DelegateError(System.Exception ex);
	public delegate void DelegateChat(string[] arrChat, int iChat, string sChat, string sOnline);
	public delegate void DelegateFinishedStatus();
	public delegate void DelegateGameStatus(string sTopName, string sTopScore, string sSecondsLeft, string sRound, string sRounds, string sStatus);
	public delegate void DelegateLaunchGame(string sGrid, string sRounds, string sSecondsPerRound);
	public delegate void DelegateRandomize();
	public delegate void DelegateReadyStatus(string sEnabled, string sReady);
}
