using System;
using POPsServiceClient.Models;

namespace POPsServiceClient
{
    /// <summary>
    /// Establishes a base for POPs microservice managers.
    /// </summary>
    public abstract class ManagerBase
    {
        /// <summary>
        /// Command receiving interface.
        /// </summary>
        public ICommandReceiver CommandReceiver { get; set; }

        /// <summary>
        /// Constructs a manager object.
        /// </summary>
        /// <param name="commandReceiver">Receiving interface, which will process all the commands.</param>
        public ManagerBase(ICommandReceiver commandReceiver)
        {
            // May be null; ExecuteCommand then sets the error flag instead of throwing.
            CommandReceiver = commandReceiver;
        }

        /// <summary>
        /// Executes a command requested by the service, through the client that this class managers.
        /// </summary>
        /// <param name="command">Command to execute.</param>
        protected Response ExecuteCommand(Request command)
        {
            var response = new Response();
            try
            {
                // Any exception here, including a null receiver or command, is caught below.
                response.CommandResult = CommandReceiver.CommandReceived(command.CommandName, command.CommandData, command.SourceAddress);
            }
            catch (Exception)
            {
                // Exception details are discarded; the caller sees only this flag and a null
                // result.
                response.CommandProcessError = true;
            }
            return response;
        }
    }
}
