namespace POPsServiceClient.Models
{
    /// <summary>
    /// Class holds an object representaion of a command response.
    /// </summary>
    public class Response
    {
        /// <summary>
        /// Is true, if error with processing of the command occured in the client.
        /// </summary>
        public bool CommandProcessError { get; set; }

        /// <summary>
        /// Results that the command provided.
        /// </summary>
        public object CommandResult { get; set; }
    }
}
