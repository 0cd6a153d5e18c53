/*
 * Runs Steam leaderboard requests one at a time through a singleton, and each request reports back
 * through a single callback. Each public request checks that Steam is running, cancels whatever is
 * queued, and then queues two commands: a FindLeaderboard for the table, followed by either an
 * UploadScore or a DownloadScoresAroundUser. The caller must call Update repeatedly. When idle,
 * Update starts the next queued command through SteamAPI. While a command is running, Update polls
 * that command's finished and succeeded flags. The stored delegate is called once: with success
 * after the last queued command finishes, or with failure on an error or cancellation.
 */
using System;
using System.Collections.Generic;

namespace MelvoTor
{
    //delegate for leaderboard notifications
    public delegate void LeaderboardDelegate(LeaderboardsManager sender, LeaderboardsEventArgs args);

    public class LeaderboardsManager
    {
        /// <summary>
        /// Stays null until Create is called, so Instance returns null before Create and after
        /// Destroy.
        /// </summary>
        private static LeaderboardsManager instance;

        /// <summary>
        /// None means idle, and only then does Update take the next queued command; any other value
        /// makes Update poll that operation's native flags instead.
        /// </summary>
        private LeaderboardOperation currentOperation = LeaderboardOperation.None;

        //keeps track of the current leaderboard loaded into memory
        private string currentLeaderboardName = "";
        //keeps track of any leaderboards that are being loaded
        private string leaderboardRequested = "";

        //pending commands to execute
        private Queue<CommandInfo> pendingCommands = new Queue<CommandInfo>();

        //delegate used for asynchronous calls
        private LeaderboardDelegate finishOperationDelegate = null;


        #region Leaderboard Operations
        public enum LeaderboardOperation
        {
            None = 0,
            FindLeaderboard = 1,
            UploadScore = 2,
            DownloadScoresAroundUser = 3
        }
        #endregion


        #region Leaderboard Data
        /// <summary>
        /// Only UploadScore commands use score; the other operations leave it at 0.
        /// </summary>
        public struct CommandInfo
        {
            public LeaderboardOperation operation;
            public String tableName;
            public int score;
        }

        /// <summary>
        /// Starts as a default struct whose entries array is null; it is only filled by a
        /// successful download.
        /// </summary>
        private LeaderboardEntries lastLeaderboardScores = new LeaderboardEntries();
        #endregion

        #region Properties
        //singleton property 
        public static LeaderboardsManager Instance
        {
            get { return instance; }
        }

        //read only property
        public string CurrentLeaderboardName
        {
            get { return currentLeaderboardName; }
        }

        //read only property
        public LeaderboardEntries LastLeaderboardScores
        {
            get { return lastLeaderboardScores; }
        }
        #endregion

        #region Methods
        public LeaderboardsManager()
        {

        }

        /// <summary>
        /// Each call either polls the running operation or starts one queued command, never both.
        /// For an upload, one call starts the find, later calls poll it until it finishes and reset
        /// to None, the next call starts the upload, and later calls poll until success is
        /// reported.
        /// </summary>
        public void Update(float deltaTime)
        {
            //execute an operation
            switch (currentOperation)
            {
                case LeaderboardOperation.FindLeaderboard:
                    UpdateFindLeaderboard();
                    break;

                case LeaderboardOperation.UploadScore:
                    UpdateUploadScore();
                    break;

                case LeaderboardOperation.DownloadScoresAroundUser:
                    UpdateDownloadScores();
                    break;

                case LeaderboardOperation.None:
                    if( pendingCommands.Count > 0 )
                    {
                        CommandInfo cinfo = pendingCommands.Dequeue();
                        ExecuteCommand( cinfo );
                    }
                    break;
            }

        }

        //Command Issuers 
        public void UploadNewScore( String tableName, int score, LeaderboardDelegate notificationDelegate )
        {
            // Only a result of 1 counts as running. On failure, the caller is told at once, and
            // the queue and the stored delegate are left as they were.
            if( SteamAPI.IsSteamRunning() != 1 )
            {
                if( notificationDelegate != null )
                {
                    LeaderboardsEventArgs args = new LeaderboardsEventArgs( false, "Steam client not running!" );
                    notificationDelegate( this, args );
                }
                return;
            }
            
            //clear any pending commands
            EmptyQueue();

            CommandInfo findCommand = new CommandInfo();
            findCommand.operation = LeaderboardOperation.FindLeaderboard;
            findCommand.tableName = tableName;

            CommandInfo uploadScore = new CommandInfo();
            uploadScore.operation = LeaderboardOperation.UploadScore;
            uploadScore.tableName = tableName;
            uploadScore.score = score;

            // Order matters: the upload carries no table name and runs only after the find for the
            // same table has finished.
            pendingCommands.Enqueue( findCommand );
            pendingCommands.Enqueue( uploadScore );
            // The delegate is stored after EmptyQueue, so any earlier caller is the one told
            // "Operation cancelled", not this one.
            finishOperationDelegate = notificationDelegate;
        }

        //Command Issuers 
        public void DownloadScoresAroundUser( String tableName, LeaderboardDelegate notificationDelegate )
        {
            if( SteamAPI.IsSteamRunning() != 1 )
            {
                if( notificationDelegate != null )
                {
                    LeaderboardsEventArgs args = new LeaderboardsEventArgs( false, "Steam client not running!" );
                    notificationDelegate( this, args );
                }
                return;
            }
            
            //clear any pending commands
            EmptyQueue();

            CommandInfo findCommand = new CommandInfo();
            findCommand.operation = LeaderboardOperation.FindLeaderboard;
            findCommand.tableName = tableName;

            CommandInfo downloadScores = new CommandInfo();
            downloadScores.operation = LeaderboardOperation.DownloadScoresAroundUser;
            downloadScores.tableName = tableName;

            // Same find-then-act pair as UploadNewScore, and it also replaces any earlier request.
            pendingCommands.Enqueue( findCommand );
            pendingCommands.Enqueue( downloadScores );
            finishOperationDelegate = notificationDelegate;
        }

        /// <summary>
        /// currentOperation is not reset here, so an operation already sent to Steam keeps being
        /// polled, and it finishes before the new commands start.
        /// </summary>
        private void EmptyQueue()
        {
            pendingCommands.Clear();

            if( finishOperationDelegate != null )
            {
                LeaderboardsEventArgs args = new LeaderboardsEventArgs( false, "Operation cancelled" );
                finishOperationDelegate( this, args );
            }
            finishOperationDelegate = null;
        }


        /// <summary>
        /// Operations not listed in the switch, such as None, only set currentOperation; every
        /// queued command has a non-None operation.
        /// </summary>
        private void ExecuteCommand(CommandInfo command)
        {
            currentOperation = command.operation;

            //execute an operation
            switch( currentOperation )
            {
                case LeaderboardOperation.FindLeaderboard:
                    // The requested name is kept apart and becomes CurrentLeaderboardName only
                    // after the find succeeds.
                    leaderboardRequested = command.tableName;
                    SteamAPI.FindLeaderboard( command.tableName );
                    break;

                case LeaderboardOperation.UploadScore:
                    // Neither call passes a table name; the issuers always queue a FindLeaderboard
                    // for the same table just before them.
                    SteamAPI.UploadScore( command.score );
                    break;

                case LeaderboardOperation.DownloadScoresAroundUser:
                    SteamAPI.DownloadScoresAroundUser();
                    break;
            }
        }

        //Non-pollable Notifications
        private void NotifyError()
        {
            // The enum name appears in the text, for example "Error in command UploadScore: "
            // followed by the native error string.
            String msg = "Error in command " + currentOperation + ": " + SteamAPI.GetLastLeaderboardsError();

            if( finishOperationDelegate != null )
            {
                LeaderboardsEventArgs args = new LeaderboardsEventArgs( false, msg );
                finishOperationDelegate( this, args );
            }
            // Clearing the delegate before EmptyQueue means the caller gets only this error and
            // not a second "Operation cancelled". EmptyQueue then drops the remaining commands, so
            // a failed find never leads to its upload or download.
            finishOperationDelegate = null;

            EmptyQueue();
        }


        //Pollable methods
        private void UpdateFindLeaderboard()
        {
            // Until the native side reports finished, nothing changes and the next Update polls
            // again.
            if( SteamAPI.GetFinishedFindingLeaderboard() == 1 )
            {
                //finished opertion
                if( SteamAPI.GetFindLeaderboardSucceded() == 1 )
                {
                    //we finished finding the leaderboard succesfully
                    currentLeaderboardName = leaderboardRequested;
                    currentOperation = LeaderboardOperation.None;
                }
                else
                {
                    // On failure, CurrentLeaderboardName keeps the name from the last successful
                    // find.
                    NotifyError();
                    currentOperation = LeaderboardOperation.None;
                }
            }
        }

        private void UpdateUploadScore()
        {
            if( SteamAPI.GetFinishedUploadingScore() == 1 )
            {
                //finished opertion
                if( SteamAPI.GetUploadScoreSucceded() == 1 )
                {
                    //we finished uploading the score succesfully
                    currentOperation = LeaderboardOperation.None;

                    //if nobody else's commands are queued up 
                    //notify finished task!
                    if( pendingCommands.Count == 0 && finishOperationDelegate != null )
                    {
                        // Success is reported only when the queue is empty. For the two-command
                        // requests, that happens after the second command, because it was dequeued
                        // before it started.
                        LeaderboardsEventArgs args = new LeaderboardsEventArgs( true, "Ok!" );
                        finishOperationDelegate( this, args );
                        finishOperationDelegate = null;
                    }
                }
                else
                {
                    NotifyError();
                    currentOperation = LeaderboardOperation.None;
                }
            }
        }

        private void UpdateDownloadScores()
        {
            if( SteamAPI.GetFinishedDownloadingScores() == 1 )
            {
                //finished opertion
                if( SteamAPI.GetDownloadScoreSucceded() == 1 )
                {
                    //we finished downloading the scores succesfully
                    currentOperation = LeaderboardOperation.None;

                    // The scores are copied in before the callback runs, so the delegate can
                    // already read LastLeaderboardScores.
                    SteamAPI.GetLastDownloadedScores( ref lastLeaderboardScores );

                    //if nobody else's commands are queued up 
                    //notify finished task!
                    if( pendingCommands.Count == 0 && finishOperationDelegate != null )
                    {
                        LeaderboardsEventArgs args = new LeaderboardsEventArgs( true, "Ok!" );
                        finishOperationDelegate( this, args );
                        finishOperationDelegate = null;
                    }
                }
                else
                {
                    NotifyError();
                    currentOperation = LeaderboardOperation.None;
                }
            }
        }
        #endregion


        #region Managing Singleton
        //instance operations
        public static void Create()
        {
            // Calling Create again keeps the existing instance and its queue.
            if( instance == null )
            {
                instance = new LeaderboardsManager();
            }
        }

        public static void Destroy()
        {
            // Any pending delegate is not notified; a later Create builds a fresh manager with an
            // empty queue.
            instance = null;
        }
        #endregion
    }



    //Event Arguments of the slight variety!
    public class LeaderboardsEventArgs : EventArgs
    {
        /// <summary>
        /// True only on the two success paths; on success errorMsg holds "Ok!" instead of an error.
        /// </summary>
        public bool succeded;
        public String errorMsg;

        public LeaderboardsEventArgs( bool succeded, String msg )
        {
            this.succeded = succeded;
            errorMsg = msg;
        }

        /// <summary>
        /// Gives a failure with an empty message; only derived classes can use it.
        /// </summary>
        protected LeaderboardsEventArgs()
        {
            succeded = false;
            errorMsg = "";
        }
    }
}
