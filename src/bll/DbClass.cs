namespace BRARITIA.bll
{
    public class DbClass
    {
        /// <summary>
        /// Kinds of a logged message that is not plain text.
        /// </summary>
        public static class TxtType
        {
            public const int text = 1;
            public const int biaoqing = 2;
            public const int geshitxt = 3;
            public const int audio = 4;
            public const int Video = 5;
            public const int vmsg = 6;
            public const int voip = 7;
            public const int map = 8;
        }
    }
}
