namespace Encore.Exception
{
    /// <summary>
    /// The exception that the program's own code throws for its own errors.
    /// </summary>
    public class EncoreNetException : System.Exception
    {
        /// <summary>
        /// Creates the exception with the message given.
        /// </summary>
        public EncoreNetException(string message)
            : base(message)
        {
        }
    }
}
