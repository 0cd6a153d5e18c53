using SyrovioSetupInfo;

namespace SyrovioSetupInfo
{
    /// <summary>
    /// Class that contains all the game constants (resolutions, that kind of thing)
    /// </summary>
    public class GameConstants
    {
        /// <summary>
        /// Declaration of the game's native resolution
        /// </summary>
        public const int NativeGameWidth = 1280;

        /// <summary>
        /// Declaration of the game's native resolution
        /// </summary>
        public const int NativeGameHeight = 720;        

        /// <summary>
        /// Gets the array of stars depending on the rating
        /// </summary>
        /// <param name="rating">The particular rating</param>
        /// <returns>Whether the rating was good enough for each star (1, 2, 3) or not (difficulty combining speed and score)</returns>
        public static bool[] ConvertRatingToStars(GameRating rating)
        {
            // Stars are cumulative: A gives all three, B the first two, C only the first, and any
            // other rating none.
            bool[] starsEarned = new bool[3];
            switch (rating)
            {
                case GameRating.A:
                    starsEarned[0] = true;
                    starsEarned[1] = true;
                    starsEarned[2] = true;
                    break;
                case GameRating.B:
                    starsEarned[0] = true;
                    starsEarned[1] = true;
                    starsEarned[2] = false;
                    break;
                case GameRating.C:
                    starsEarned[0] = true;
                    starsEarned[1] = false;
                    starsEarned[2] = false;
                    break;
                default:
                    starsEarned[0] = false;
                    starsEarned[1] = false;
                    starsEarned[2] = false;
                    break;
            }

            return starsEarned;
        }
    }
}
