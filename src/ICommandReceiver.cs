namespace POPsServiceClient
{
    /// <summary>
    /// Receives the commands that a manager gets from the service; implemented by the library's caller.
    /// </summary>
    public interface ICommandReceiver
    {
        /// <summary>
        /// Processes a command and returns its result.
        /// </summary>
        /// <param name="commandName">Command name.</param>
        /// <param name="commandData">Arguments of the command.</param>
        /// <param name="sourceAddress">Address the command came from.</param>
        object CommandReceived(string commandName, object[] commandData, string sourceAddress);
    }
}
