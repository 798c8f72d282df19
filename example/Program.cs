using System;
using System.Globalization;
using System.Linq;
using POPsServiceClient;
using POPsServiceClient.Models;

namespace Example
{
    /// <summary>
    /// Knows two commands: echo joins its arguments, add sums them.
    /// </summary>
    class ConsoleReceiver : ICommandReceiver
    {
        public object CommandReceived(string commandName, object[] commandData, string sourceAddress)
        {
            switch (commandName)
            {
                case "echo":
                    return string.Join(" ", commandData);
                case "add":
                    return commandData.Sum(arg => double.Parse((string)arg, CultureInfo.InvariantCulture));
                default:
                    throw new NotSupportedException(commandName);
            }
        }
    }

    /// <summary>
    /// Passes each request from the console to the receiver.
    /// </summary>
    class ConsoleManager : ManagerBase
    {
        public ConsoleManager(ICommandReceiver commandReceiver) : base(commandReceiver)
        {
        }

        public Response Handle(Request request) => ExecuteCommand(request);
    }

    static class Program
    {
        /// <summary>
        /// Reads one command a line: its name, then its arguments, split on spaces.
        /// </summary>
        static void Main()
        {
            var manager = new ConsoleManager(new ConsoleReceiver());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var words = line.Split(' ');
                var response = manager.Handle(new Request(words[0], words.Skip(1).ToArray<object>(), "console"));
                Console.WriteLine(response.CommandProcessError ? "error" : Convert.ToString(response.CommandResult, CultureInfo.InvariantCulture));
            }
        }
    }
}
