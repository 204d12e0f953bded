/*
 * Calls a remote SOAP service over HTTP through one client class that inherits all transport work
 * from SoapHttpClientProtocol. Each operation comes as a blocking method plus a Begin/End pair.
 * The blocking form and Begin pack the arguments into an object array in declaration order and
 * pass it, with the operation name, to the inherited Invoke or BeginInvoke. The blocking form and
 * End then unpack the returned object array by position. The per-instance state these methods rely
 * on is the endpoint Url, fixed in the constructor, plus whatever the base class holds, and every
 * End call needs the IAsyncResult that its matching Begin returned.
 */
namespace MinoVia.localhost {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these members rather than into them. The
    /// binding namespace here is the same one that each operation attribute below repeats for its
    /// request and response wrapper elements, so these values stay consistent only if they are
    /// edited together.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="Service1Soap", Namespace="http://tempuri.org/ValroRio/Service1")]
    public class Service1 : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// All operations use the endpoint set here: the config file's MinoVia.localhost.Service1
        /// setting, else the fixed address. Assigning Url on an instance redirects every later
        /// call from that instance.
        /// </summary>
        public Service1() {
            // The appSettings section is read once, when the instance is built, so a later config
            // change does not move an existing instance. The indexer returns null when the key is
            // absent, and that selects the fallback address below.
            string urlSetting = System.Configuration.ConfigurationSettings.AppSettings["MinoVia.localhost.Service1"];
            if ((urlSetting != null)) {
                this.Url = urlSetting;
            }
            else {
                // Reached only when the key is missing entirely; any value present under the key
                // takes precedence over this address.
                this.Url = "http://www.valrorio.example/Service1.asmx";
            }
        }

        /// <summary>
        /// In document/literal wrapped style, the request is one element named after the operation,
        /// in the given namespace, with one child element per parameter named after the C#
        /// parameter. Renaming a parameter therefore changes the XML that is sent. The action
        /// string goes out as the SOAPAction header.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ValroRio/Service1/CreateGame", RequestNamespace="http://tempuri.org/ValroRio/Service1", ResponseNamespace="http://tempuri.org/ValroRio/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int CreateGame(string sCode, System.Guid gCreator, int iGridSize, int iRounds, int iSecondsPerRound, string sCreator) {
            // Invoke looks this method up by the name string and reads its attribute and parameter
            // list, so the string must equal the C# method name and the array must list the
            // arguments in declaration order. It blocks until the response arrives, and a SOAP
            // fault from the server surfaces here as a SoapException.
            object[] results = this.Invoke("CreateGame", new object[] {
                        sCode,
                        gCreator,
                        iGridSize,
                        iRounds,
                        iSecondsPerRound,
                        sCreator});
            // With no ref or out parameters, the response array holds only the return value, at
            // index 0. The cast must match the int return type declared above, because Invoke
            // shapes the response from that signature.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Starts the same request as CreateGame without waiting for the reply. The callback runs
        /// when the response is complete, and asyncState comes back as the AsyncState of the
        /// returned IAsyncResult, which is the value EndCreateGame needs.
        /// </summary>
        public System.IAsyncResult BeginCreateGame(string sCode, System.Guid gCreator, int iGridSize, int iRounds, int iSecondsPerRound, string sCreator, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateGame", new object[] {
                        sCode,
                        gCreator,
                        iGridSize,
                        iRounds,
                        iSecondsPerRound,
                        sCreator}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the request started by BeginCreateGame if it is still running, then takes the
        /// int from index 0 just as the blocking form does. A fault returned by the server is
        /// thrown here.
        /// </summary>
        public int EndCreateGame(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// sRetString is ref, so its current value travels to the server as an input element and is
        /// then replaced by the value the server returns. The bool is the operation's own return
        /// value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ValroRio/Service1/TestConnection", RequestNamespace="http://tempuri.org/ValroRio/Service1", ResponseNamespace="http://tempuri.org/ValroRio/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool TestConnection(string sCode, string sVersion, ref string sRetString) {
            object[] results = this.Invoke("TestConnection", new object[] {
                        sCode,
                        sVersion,
                        sRetString});
            // Index 0 holds the return value, so the ref argument sits at index 1. For example, a
            // response of [true, "text"] sets sRetString to "text" and returns true.
            sRetString = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Here sRetString is taken by value and only sent; the string the server returns reaches
        /// the caller only through the out parameter of EndTestConnection.
        /// </summary>
        public System.IAsyncResult BeginTestConnection(string sCode, string sVersion, string sRetString, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TestConnection", new object[] {
                        sCode,
                        sVersion,
                        sRetString}, callback, asyncState);
        }
        
        /// <summary>
        /// Uses the same positions as the blocking form: the return value at 0 and the replacement
        /// string at 1.
        /// </summary>
        public bool EndTestConnection(System.IAsyncResult asyncResult, out string sRetString) {
            object[] results = this.EndInvoke(asyncResult);
            sRetString = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// All four ref ints go out with the request, carrying whatever the caller holds, and come
        /// back overwritten. sCode and iGameOID are input only and have no slot in the response.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ValroRio/Service1/GetPlayerCount", RequestNamespace="http://tempuri.org/ValroRio/Service1", ResponseNamespace="http://tempuri.org/ValroRio/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetPlayerCount(string sCode, int iGameOID, ref int iActive, ref int iGridSize, ref int iRounds, ref int iSecondsPerRound) {
            object[] results = this.Invoke("GetPlayerCount", new object[] {
                        sCode,
                        iGameOID,
                        iActive,
                        iGridSize,
                        iRounds,
                        iSecondsPerRound});
            // Index 0 is the int return, and the ref values follow in declaration order: iActive
            // at 1, iGridSize at 2, iRounds at 3 and iSecondsPerRound at 4. Reordering the
            // parameters would shift these indexes, so the casts must be kept in step with the
            // signature.
            iActive = ((int)(results[1]));
            iGridSize = ((int)(results[2]));
            iRounds = ((int)(results[3]));
            iSecondsPerRound = ((int)(results[4]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// The four ints are sent by value here; the server's values for them come back only
        /// through the out parameters of EndGetPlayerCount.
        /// </summary>
        public System.IAsyncResult BeginGetPlayerCount(string sCode, int iGameOID, int iActive, int iGridSize, int iRounds, int iSecondsPerRound, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPlayerCount", new object[] {
                        sCode,
                        iGameOID,
                        iActive,
                        iGridSize,
                        iRounds,
                        iSecondsPerRound}, callback, asyncState);
        }
        
        /// <summary>
        /// Uses the same index map as GetPlayerCount and takes the IAsyncResult returned by
        /// BeginGetPlayerCount.
        /// </summary>
        public int EndGetPlayerCount(System.IAsyncResult asyncResult, out int iActive, out int iGridSize, out int iRounds, out int iSecondsPerRound) {
            object[] results = this.EndInvoke(asyncResult);
            iActive = ((int)(results[1]));
            iGridSize = ((int)(results[2]));
            iRounds = ((int)(results[3]));
            iSecondsPerRound = ((int)(results[4]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// This operation has no return value and no ref parameters, so the response array is
        /// ignored. The call completes normally once the server answers without a fault; a fault is
        /// thrown as an exception.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ValroRio/Service1/AddPlayer", RequestNamespace="http://tempuri.org/ValroRio/Service1", ResponseNamespace="http://tempuri.org/ValroRio/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddPlayer(string sCode, int iGameOID, System.Guid gPlayer, string sPlayer) {
            this.Invoke("AddPlayer", new object[] {
                        sCode,
                        iGameOID,
                        gPlayer,
                        sPlayer});
        }
        
        /// <summary>
        /// Completion of this call is observed only by passing the returned IAsyncResult to
        /// EndAddPlayer.
        /// </summary>
        public System.IAsyncResult BeginAddPlayer(string sCode, int iGameOID, System.Guid gPlayer, string sPlayer, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddPlayer", new object[] {
                        sCode,
                        iGameOID,
                        gPlayer,
                        sPlayer}, callback, asyncState);
        }
        
        /// <summary>
        /// Nothing is unpacked, but the call still waits for the request to finish and rethrows any
        /// failure it raised.
        /// </summary>
        public void EndAddPlayer(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ValroRio/Service1/RemovePlayer", RequestNamespace="http://tempuri.org/ValroRio/Service1", ResponseNamespace="http://tempuri.org/ValroRio/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemovePlayer(string sCode, int iGameOID, System.Guid gPlayer) {
            // Sends three values and reads nothing back. Unlike AddPlayer, no name string goes
            // with the Guid.
            this.Invoke("RemovePlayer", new object[] {
                        sCode,
                        iGameOID,
                        gPlayer});
        }
        
        public System.IAsyncResult BeginRemovePlayer(string sCode, int iGameOID, System.Guid gPlayer, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemovePlayer", new object[] {
                        sCode,
                        iGameOID,
                        gPlayer}, callback, asyncState);
        }
        
        public void EndRemovePlayer(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Sends only the code and the game id. CancelGame, LaunchGame, GameGo and GameStop share
        /// this two-argument, no-result shape and differ only in the operation name and the SOAP
        /// action.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ValroRio/Service1/CancelGame", RequestNamespace="http://tempuri.org/ValroRio/Service1", ResponseNamespace="http://tempuri.org/ValroRio/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CancelGame(string sCode, int iGameOID) {
            this.Invoke("CancelGame", new object[] {
                        sCode,
                        iGameOID});
        }
        
        public System.IAsyncResult BeginCancelGame(string sCode, int iGameOID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CancelGame", new object[] {
                        sCode,
                        iGameOID}, callback, asyncState);
        }
        
        public void EndCancelGame(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ValroRio/Service1/LaunchGame", RequestNamespace="http://tempuri.org/ValroRio/Service1", ResponseNamespace="http://tempuri.org/ValroRio/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void LaunchGame(string sCode, int iGameOID) {
            // The name string selects the server operation. Reusing this body for another
            // operation means changing both this string and the action in the attribute above.
            this.Invoke("LaunchGame", new object[] {
                        sCode,
                        iGameOID});
        }
        
        public System.IAsyncResult BeginLaunchGame(string sCode, int iGameOID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LaunchGame", new object[] {
                        sCode,
                        iGameOID}, callback, asyncState);
        }
        
        public void EndLaunchGame(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ValroRio/Service1/GetGrid", RequestNamespace="http://tempuri.org/ValroRio/Service1", ResponseNamespace="http://tempuri.org/ValroRio/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void GetGrid(string sCode, int iGameOID, int iRound, int iSze, ref string[] arrLetters) {
            // The request carries iRound and iSze along with the caller's current arrLetters
            // array, and the response replaces arrLetters with the server's array.
            object[] results = this.Invoke("GetGrid", new object[] {
                        sCode,
                        iGameOID,
                        iRound,
                        iSze,
                        arrLetters});
            // Because the method is void, the ref array is the first response value, at index 0,
            // not index 1 as in TestConnection. The reference is reassigned rather than filled in
            // place, so other holders of the caller's old array see no change.
            arrLetters = ((string[])(results[0]));
        }
        
        /// <summary>
        /// arrLetters is sent by value here; the returned grid is available only from EndGetGrid.
        /// </summary>
        public System.IAsyncResult BeginGetGrid(string sCode, int iGameOID, int iRound, int iSze, string[] arrLetters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetGrid", new object[] {
                        sCode,
                        iGameOID,
                        iRound,
                        iSze,
                        arrLetters}, callback, asyncState);
        }
        
        /// <summary>
        /// Index 0 for the same reason as in GetGrid: no return value comes before it.
        /// </summary>
        public void EndGetGrid(System.IAsyncResult asyncResult, out string[] arrLetters) {
            object[] results = this.EndInvoke(asyncResult);
            arrLetters = ((string[])(results[0]));
        }
        
        /// <summary>
        /// Nine ref values make the round trip: each array the caller passes is serialized into the
        /// request and then replaced by the server's array. The signature holds exactly five
        /// per-round score arrays plus arrPlayerScores, so the response has no slot for a sixth
        /// per-round column.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ValroRio/Service1/GetResults", RequestNamespace="http://tempuri.org/ValroRio/Service1", ResponseNamespace="http://tempuri.org/ValroRio/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void GetResults(string sCode, int iGameOID, ref int iCount, ref string[] arrPlayerNames, ref string[] arrPlayerScoresRound1, ref string[] arrPlayerScoresRound2, ref string[] arrPlayerScoresRound3, ref string[] arrPlayerScoresRound4, ref string[] arrPlayerScoresRound5, ref string[] arrPlayerScores, ref string[] arrPlayerOID) {
            object[] results = this.Invoke("GetResults", new object[] {
                        sCode,
                        iGameOID,
                        iCount,
                        arrPlayerNames,
                        arrPlayerScoresRound1,
                        arrPlayerScoresRound2,
                        arrPlayerScoresRound3,
                        arrPlayerScoresRound4,
                        arrPlayerScoresRound5,
                        arrPlayerScores,
                        arrPlayerOID});
            // This is a void method, so the ref values start at index 0: iCount at 0,
            // arrPlayerNames at 1, the five round arrays at 2 through 6, arrPlayerScores at 7 and
            // arrPlayerOID at 8. Nothing here checks that iCount matches any array's Length, and
            // the scores and ids arrive as strings.
            iCount = ((int)(results[0]));
            arrPlayerNames = ((string[])(results[1]));
            arrPlayerScoresRound1 = ((string[])(results[2]));
            arrPlayerScoresRound2 = ((string[])(results[3]));
            arrPlayerScoresRound3 = ((string[])(results[4]));
            arrPlayerScoresRound4 = ((string[])(results[5]));
            arrPlayerScoresRound5 = ((string[])(results[6]));
            arrPlayerScores = ((string[])(results[7]));
            arrPlayerOID = ((string[])(results[8]));
        }
        
        /// <summary>
        /// All nine result values are passed by value and only sent; EndGetResults returns the
        /// server's versions of them.
        /// </summary>
        public System.IAsyncResult BeginGetResults(string sCode, int iGameOID, int iCount, string[] arrPlayerNames, string[] arrPlayerScoresRound1, string[] arrPlayerScoresRound2, string[] arrPlayerScoresRound3, string[] arrPlayerScoresRound4, string[] arrPlayerScoresRound5, string[] arrPlayerScores, string[] arrPlayerOID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetResults", new object[] {
                        sCode,
                        iGameOID,
                        iCount,
                        arrPlayerNames,
                        arrPlayerScoresRound1,
                        arrPlayerScoresRound2,
                        arrPlayerScoresRound3,
                        arrPlayerScoresRound4,
                        arrPlayerScoresRound5,
                        arrPlayerScores,
                        arrPlayerOID}, callback, asyncState);
        }
        
        /// <summary>
        /// Follows the GetResults index map, indexes 0 through 8, in the same order.
        /// </summary>
        public void EndGetResults(System.IAsyncResult asyncResult, out int iCount, out string[] arrPlayerNames, out string[] arrPlayerScoresRound1, out string[] arrPlayerScoresRound2, out string[] arrPlayerScoresRound3, out string[] arrPlayerScoresRound4, out string[] arrPlayerScoresRound5, out string[] arrPlayerScores, out string[] arrPlayerOID) {
            object[] results = this.EndInvoke(asyncResult);
            iCount = ((int)(results[0]));
            arrPlayerNames = ((string[])(results[1]));
            arrPlayerScoresRound1 = ((string[])(results[2]));
            arrPlayerScoresRound2 = ((string[])(results[3]));
            arrPlayerScoresRound3 = ((string[])(results[4]));
            arrPlayerScoresRound4 = ((string[])(results[5]));
            arrPlayerScoresRound5 = ((string[])(results[6]));
            arrPlayerScores = ((string[])(results[7]));
            arrPlayerOID = ((string[])(results[8]));
        }
        
        /// <summary>
        /// Follows the same round-trip pattern, with seven ref values and a single input, sCode.
        /// Every per-game column, including grid size, rounds and seconds, is typed string[] rather
        /// than int[].
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ValroRio/Service1/GetGames", RequestNamespace="http://tempuri.org/ValroRio/Service1", ResponseNamespace="http://tempuri.org/ValroRio/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void GetGames(string sCode, ref int iCount, ref string[] arrOID, ref string[] arrGridSize, ref string[] arrRounds, ref string[] arrSeconds, ref string[] arrPlayers, ref string[] arrCreatorName) {
            object[] results = this.Invoke("GetGames", new object[] {
                        sCode,
                        iCount,
                        arrOID,
                        arrGridSize,
                        arrRounds,
                        arrSeconds,
                        arrPlayers,
                        arrCreatorName});
            // iCount is at index 0, followed by arrOID, arrGridSize, arrRounds, arrSeconds,
            // arrPlayers and arrCreatorName at 1 through 6, in declaration order.
            iCount = ((int)(results[0]));
            arrOID = ((string[])(results[1]));
            arrGridSize = ((string[])(results[2]));
            arrRounds = ((string[])(results[3]));
            arrSeconds = ((string[])(results[4]));
            arrPlayers = ((string[])(results[5]));
            arrCreatorName = ((string[])(results[6]));
        }
        
        /// <summary>
        /// The count and the six arrays are only sent here; EndGetGames hands back the server's
        /// values.
        /// </summary>
        public System.IAsyncResult BeginGetGames(string sCode, int iCount, string[] arrOID, string[] arrGridSize, string[] arrRounds, string[] arrSeconds, string[] arrPlayers, string[] arrCreatorName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetGames", new object[] {
                        sCode,
                        iCount,
                        arrOID,
                        arrGridSize,
                        arrRounds,
                        arrSeconds,
                        arrPlayers,
                        arrCreatorName}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads the same seven positions as GetGames.
        /// </summary>
        public void EndGetGames(System.IAsyncResult asyncResult, out int iCount, out string[] arrOID, out string[] arrGridSize, out string[] arrRounds, out string[] arrSeconds, out string[] arrPlayers, out string[] arrCreatorName) {
            object[] results = this.EndInvoke(asyncResult);
            iCount = ((int)(results[0]));
            arrOID = ((string[])(results[1]));
            arrGridSize = ((string[])(results[2]));
            arrRounds = ((string[])(results[3]));
            arrSeconds = ((string[])(results[4]));
            arrPlayers = ((string[])(results[5]));
            arrCreatorName = ((string[])(results[6]));
        }
        
        /// <summary>
        /// sCode, iGameOID, PlayerOID and iScore are input only. The six ref parameters after them
        /// are also sent and then overwritten from the response. iTopName is typed string despite
        /// its prefix, so its cast below must stay a string cast.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ValroRio/Service1/GetGameStatus", RequestNamespace="http://tempuri.org/ValroRio/Service1", ResponseNamespace="http://tempuri.org/ValroRio/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void GetGameStatus(string sCode, int iGameOID, System.Guid PlayerOID, int iScore, ref int iRoundsPerGame, ref int iRound, ref int iSecondsLeft, ref int iTopScore, ref string iTopName, ref string sTopOID) {
            object[] results = this.Invoke("GetGameStatus", new object[] {
                        sCode,
                        iGameOID,
                        PlayerOID,
                        iScore,
                        iRoundsPerGame,
                        iRound,
                        iSecondsLeft,
                        iTopScore,
                        iTopName,
                        sTopOID});
            // This is a void method, so the first ref value, iRoundsPerGame, is at index 0 and
            // sTopOID is at index 5. The four input values take no response slots.
            iRoundsPerGame = ((int)(results[0]));
            iRound = ((int)(results[1]));
            iSecondsLeft = ((int)(results[2]));
            iTopScore = ((int)(results[3]));
            iTopName = ((string)(results[4]));
            sTopOID = ((string)(results[5]));
        }
        
        /// <summary>
        /// The six trailing values go out by value; only EndGetGameStatus delivers the server's
        /// replacements.
        /// </summary>
        public System.IAsyncResult BeginGetGameStatus(string sCode, int iGameOID, System.Guid PlayerOID, int iScore, int iRoundsPerGame, int iRound, int iSecondsLeft, int iTopScore, string iTopName, string sTopOID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetGameStatus", new object[] {
                        sCode,
                        iGameOID,
                        PlayerOID,
                        iScore,
                        iRoundsPerGame,
                        iRound,
                        iSecondsLeft,
                        iTopScore,
                        iTopName,
                        sTopOID}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads the same positions, 0 through 5, as GetGameStatus.
        /// </summary>
        public void EndGetGameStatus(System.IAsyncResult asyncResult, out int iRoundsPerGame, out int iRound, out int iSecondsLeft, out int iTopScore, out string iTopName, out string sTopOID) {
            object[] results = this.EndInvoke(asyncResult);
            iRoundsPerGame = ((int)(results[0]));
            iRound = ((int)(results[1]));
            iSecondsLeft = ((int)(results[2]));
            iTopScore = ((int)(results[3]));
            iTopName = ((string)(results[4]));
            sTopOID = ((string)(results[5]));
        }
        
        /// <summary>
        /// iReady is sent with the request and replaced by the int the server returns.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ValroRio/Service1/SetReady", RequestNamespace="http://tempuri.org/ValroRio/Service1", ResponseNamespace="http://tempuri.org/ValroRio/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetReady(string sCode, int iGameOID, System.Guid PlayerOID, ref int iReady) {
            object[] results = this.Invoke("SetReady", new object[] {
                        sCode,
                        iGameOID,
                        PlayerOID,
                        iReady});
            // Index 0, because the method returns nothing itself.
            iReady = ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginSetReady(string sCode, int iGameOID, System.Guid PlayerOID, int iReady, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetReady", new object[] {
                        sCode,
                        iGameOID,
                        PlayerOID,
                        iReady}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads index 0, matching SetReady.
        /// </summary>
        public void EndSetReady(System.IAsyncResult asyncResult, out int iReady) {
            object[] results = this.EndInvoke(asyncResult);
            iReady = ((int)(results[0]));
        }
        
        /// <summary>
        /// bBypass is an input flag sent as-is. sWords travels both ways, and the bool comes back
        /// as the operation's return value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ValroRio/Service1/GetWords", RequestNamespace="http://tempuri.org/ValroRio/Service1", ResponseNamespace="http://tempuri.org/ValroRio/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetWords(string sCode, int iGameOID, System.Guid PlayerOID, bool bBypass, ref string sWords) {
            object[] results = this.Invoke("GetWords", new object[] {
                        sCode,
                        iGameOID,
                        PlayerOID,
                        bBypass,
                        sWords});
            // The return value is at 0 and the ref string at 1, the same layout as TestConnection.
            sWords = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginGetWords(string sCode, int iGameOID, System.Guid PlayerOID, bool bBypass, string sWords, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetWords", new object[] {
                        sCode,
                        iGameOID,
                        PlayerOID,
                        bBypass,
                        sWords}, callback, asyncState);
        }
        
        public bool EndGetWords(System.IAsyncResult asyncResult, out string sWords) {
            object[] results = this.EndInvoke(asyncResult);
            sWords = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Eight inputs and a single bool result. There are no ref or out parameters, so the
        /// response array holds only index 0.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ValroRio/Service1/RegisterOnline", RequestNamespace="http://tempuri.org/ValroRio/Service1", ResponseNamespace="http://tempuri.org/ValroRio/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool RegisterOnline(string sCode, System.Guid PlayerOID, bool bRegistered, string sCPU, string sA, string sB, string sC, string sD) {
            object[] results = this.Invoke("RegisterOnline", new object[] {
                        sCode,
                        PlayerOID,
                        bRegistered,
                        sCPU,
                        sA,
                        sB,
                        sC,
                        sD});
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginRegisterOnline(string sCode, System.Guid PlayerOID, bool bRegistered, string sCPU, string sA, string sB, string sC, string sD, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RegisterOnline", new object[] {
                        sCode,
                        PlayerOID,
                        bRegistered,
                        sCPU,
                        sA,
                        sB,
                        sC,
                        sD}, callback, asyncState);
        }
        
        public bool EndRegisterOnline(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// A separate server operation, with its own name and action, that takes the arguments of
        /// RegisterOnline plus MasterOID in third place. The array below must follow this
        /// signature's order, since element names and positions come from it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ValroRio/Service1/RegisterOnline1", RequestNamespace="http://tempuri.org/ValroRio/Service1", ResponseNamespace="http://tempuri.org/ValroRio/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool RegisterOnline1(string sCode, System.Guid PlayerOID, System.Guid MasterOID, bool bRegistered, string sCPU, string sA, string sB, string sC, string sD) {
            object[] results = this.Invoke("RegisterOnline1", new object[] {
                        sCode,
                        PlayerOID,
                        MasterOID,
                        bRegistered,
                        sCPU,
                        sA,
                        sB,
                        sC,
                        sD});
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginRegisterOnline1(string sCode, System.Guid PlayerOID, System.Guid MasterOID, bool bRegistered, string sCPU, string sA, string sB, string sC, string sD, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RegisterOnline1", new object[] {
                        sCode,
                        PlayerOID,
                        MasterOID,
                        bRegistered,
                        sCPU,
                        sA,
                        sB,
                        sC,
                        sD}, callback, asyncState);
        }
        
        public bool EndRegisterOnline1(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ValroRio/Service1/RemoveOnline", RequestNamespace="http://tempuri.org/ValroRio/Service1", ResponseNamespace="http://tempuri.org/ValroRio/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveOnline(string sCode, System.Guid PlayerOID) {
            // Two inputs and no result; like the other void operations, it returns only after the
            // server replies.
            this.Invoke("RemoveOnline", new object[] {
                        sCode,
                        PlayerOID});
        }
        
        public System.IAsyncResult BeginRemoveOnline(string sCode, System.Guid PlayerOID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveOnline", new object[] {
                        sCode,
                        PlayerOID}, callback, asyncState);
        }
        
        public void EndRemoveOnline(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// sName and sChat are inputs only. iChat and arrS go out with the caller's values and come
        /// back replaced.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ValroRio/Service1/GetChat", RequestNamespace="http://tempuri.org/ValroRio/Service1", ResponseNamespace="http://tempuri.org/ValroRio/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetChat(string sCode, System.Guid PlayerOID, string sName, string sChat, ref int iChat, ref string[] arrS) {
            object[] results = this.Invoke("GetChat", new object[] {
                        sCode,
                        PlayerOID,
                        sName,
                        sChat,
                        iChat,
                        arrS});
            // The string return is at index 0, so iChat is at 1 and arrS at 2. For example, a
            // response of ["x", 7, an array] sets iChat to 7, assigns that array to arrS and
            // returns "x".
            iChat = ((int)(results[1]));
            arrS = ((string[])(results[2]));
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetChat(string sCode, System.Guid PlayerOID, string sName, string sChat, int iChat, string[] arrS, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetChat", new object[] {
                        sCode,
                        PlayerOID,
                        sName,
                        sChat,
                        iChat,
                        arrS}, callback, asyncState);
        }
        
        /// <summary>
        /// Uses the same index map as GetChat: the return at 0, iChat at 1 and arrS at 2.
        /// </summary>
        public string EndGetChat(System.IAsyncResult asyncResult, out int iChat, out string[] arrS) {
            object[] results = this.EndInvoke(asyncResult);
            iChat = ((int)(results[1]));
            arrS = ((string[])(results[2]));
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Four inputs and no response values; sWords goes to the server as a single string.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ValroRio/Service1/PostWords", RequestNamespace="http://tempuri.org/ValroRio/Service1", ResponseNamespace="http://tempuri.org/ValroRio/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void PostWords(string sCode, int iGameOID, System.Guid PlayerOID, string sWords) {
            this.Invoke("PostWords", new object[] {
                        sCode,
                        iGameOID,
                        PlayerOID,
                        sWords});
        }
        
        public System.IAsyncResult BeginPostWords(string sCode, int iGameOID, System.Guid PlayerOID, string sWords, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PostWords", new object[] {
                        sCode,
                        iGameOID,
                        PlayerOID,
                        sWords}, callback, asyncState);
        }
        
        public void EndPostWords(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ValroRio/Service1/GameGo", RequestNamespace="http://tempuri.org/ValroRio/Service1", ResponseNamespace="http://tempuri.org/ValroRio/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void GameGo(string sCode, int iGameOID) {
            // Has the same shape as CancelGame and LaunchGame; only the operation name and the
            // action differ.
            this.Invoke("GameGo", new object[] {
                        sCode,
                        iGameOID});
        }
        
        public System.IAsyncResult BeginGameGo(string sCode, int iGameOID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GameGo", new object[] {
                        sCode,
                        iGameOID}, callback, asyncState);
        }
        
        public void EndGameGo(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ValroRio/Service1/GameStop", RequestNamespace="http://tempuri.org/ValroRio/Service1", ResponseNamespace="http://tempuri.org/ValroRio/Service1", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void GameStop(string sCode, int iGameOID) {
            // The last of the two-argument, no-result operations, built the same way as GameGo.
            this.Invoke("GameStop", new object[] {
                        sCode,
                        iGameOID});
        }
        
        public System.IAsyncResult BeginGameStop(string sCode, int iGameOID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GameStop", new object[] {
                        sCode,
                        iGameOID}, callback, asyncState);
        }
        
        /// <summary>
        /// As with every End method, pass it the IAsyncResult from BeginGameStop to wait for
        /// completion and observe any failure.
        /// </summary>
        public void EndGameStop(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
    }
}
