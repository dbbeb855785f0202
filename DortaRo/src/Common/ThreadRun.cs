namespace DortaRo.Common
{
    /// <summary>
    /// State of one worker thread kept in the engine's dic_threadState (ThreadStateLook.writeState):
    /// its job type, its name (job + account + shop), when it last started and its expiry in minutes.
    /// </summary>
    public class ThreadRun
    {
        public string ThreadType;
        public string ThreadName;
        public string ThreadRunTime;
        public string ThreadExprieTime;
    }
}
