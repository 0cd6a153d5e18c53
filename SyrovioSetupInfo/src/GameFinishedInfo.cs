/*
 * Describes how a game ended: why it finished, its GameType, the player's score, a rating from A
 * to D and which screen comes next. The enums number their values from 0 upward by implicit
 * increment.
 */
namespace SyrovioSetupInfo
{
    public enum GameFinishReason
    {
        PlayerWins = 0,
        PlayerLoses,
        QuitThroughMenu
    }

    public enum GameRating
    {
        A = 0,
        B,
        C,
        D
    }

    public enum ScreenAfterGame
    {
        InitialScreen = 0,
        MainMenu,
        LevelSection,
        CompanyLogo
    }
    public class GameFinishedInfo
    {
        #region Properties

        public GameFinishReason FinishReason
        {
            get;
            set;
        }

        public GameType GameType
        {
            get;
            set;
        }
        
        public int PlayerScore
        {
            get;
            set;
        }

        public GameRating Rating
        {
            get;
            set;
        }

        public ScreenAfterGame ScreenAfterGame
        {
            get;
            set;
        }
        #endregion

        #region Initialization

        /// <summary>
        /// Defaults describe a game quit through the menu, with score -1, rating D and the company
        /// logo next. GameType is not set here, so it keeps value 0, NormalGame.
        /// </summary>
        public GameFinishedInfo()
        {
            FinishReason = GameFinishReason.QuitThroughMenu;
            PlayerScore = -1;
            Rating = GameRating.D;
            ScreenAfterGame = SyrovioSetupInfo.ScreenAfterGame.CompanyLogo;
        }

        #endregion
    }
}
