/*
 * Exception type the updater raises, carrying only a message.
 */
namespace quateto.Updater.Logics
{
    using System;

    public class MyException : Exception
    {
        public MyException(string message) : base(message)
        {
        }
    }
}
