namespace FenneTix
{
    /// <summary>
    /// Constants shared by the executable managers.
    /// </summary>
    public static class Consts
    {
        /// <summary>
        /// Turns the MaxExecutableWaitTimeMinutes setting into the milliseconds a process wait takes.
        /// </summary>
        public static class CustomMaxExecutableWaitTimeMinutes
        {
            public const int SecondsInMinute = 60;
            public const int MillisecondsInSecond = 1000;
        }
    }
}
