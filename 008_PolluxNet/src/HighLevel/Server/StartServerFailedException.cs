/*
 * Exception that keeps the setup failure in a private field; its message and InnerException stay
 * default.
 */
using System;

namespace PolluxNet.HighLevel.Server
{
    public class StartServerFailedException :Exception
    {

        private Exception ex;
        public StartServerFailedException(Exception e)
        {
            this.ex = e;
        }
    }
}
