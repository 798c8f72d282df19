namespace POPsServiceClient.Models
{
    /// <summary>
    /// Class holds an object representaion of a command request.
    /// </summary>
    public class Request
    {
        /// <summary>
        /// Command name.
        /// </summary>
        public string CommandName { get; set; }

        /// <summary>
        /// List of arguments, which need to be passed to the command.
        /// </summary>
        public object[] CommandData { get; set; }

        /// <summary>
        /// Address the command came from, passed to the receiver as its third argument.
        /// </summary>
        public string SourceAddress { get; set; }

        public Request(string commandName, object[] commandData, string sourceAddress)
        {
            CommandName = commandName;
            CommandData = commandData;
            SourceAddress = sourceAddress;
        }

        /// <summary>
        /// Leaves every property null, so CommandData may reach the receiver as null.
        /// </summary>
        public Request()
        {
            
        }
    }
}
