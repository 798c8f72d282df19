/*
 * Checks that a manager subclass passes each request's name, data and source to its receiver in
 * call order and wraps the returned value in a response. It also checks that a throwing receiver,
 * a null receiver or a null request each give an error flag and no result. The last two tests
 * check that TimeoutAfter returns a finished task's response and leaves the source alone, but
 * throws TimeoutException and cancels the source when the task never finishes.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using POPsServiceClient.Models;
using Xunit;

namespace POPsServiceClient.Tests
{
    public class ManagerTests
    {
        class Receiver : ICommandReceiver
        {
            /// <summary>
            /// Each entry holds the name, data and source address in that order, so a test can
            /// compare it with a three-element array.
            /// </summary>
            public List<object[]> Calls = new List<object[]>();

            public object CommandReceived(string commandName, object[] commandData, string sourceAddress)
            {
                Calls.Add(new object[] { commandName, commandData, sourceAddress });
                if (commandName == "fail")
                    throw new InvalidOperationException();
                // For example, "a" with two arguments gives "a2", which shows that both the name
                // and the data reached the receiver.
                return commandName + commandData.Length;
            }
        }

        class Manager : ManagerBase
        {
            public Manager(ICommandReceiver receiver) : base(receiver)
            {
            }

            /// <summary>
            /// Gives the tests a public way to call ExecuteCommand.
            /// </summary>
            public Response Run(Request request) => ExecuteCommand(request);
        }

        [Fact]
        public void ExecutesEachCommandThroughTheReceiver()
        {
            var receiver = new Receiver();
            var manager = new Manager(receiver);
            var data = new object[] { 1, "x" };

            var first = manager.Run(new Request("a", data, "src1"));
            var second = manager.Run(new Request("b", new object[0], "src2"));

            Assert.Equal(new object[] { "a", data, "src1" }, receiver.Calls[0]);
            Assert.Equal(new object[] { "b", new object[0], "src2" }, receiver.Calls[1]);
            Assert.Equal("a2", first.CommandResult);
            Assert.False(first.CommandProcessError);
            Assert.Equal("b0", second.CommandResult);
            Assert.False(second.CommandProcessError);
        }

        [Fact]
        public void FailuresSetTheErrorFlag()
        {
            var responses = new[]
            {
                new Manager(new Receiver()).Run(new Request("fail", new object[0], "s")),
                new Manager(null).Run(new Request("a", new object[0], "s")),
                new Manager(new Receiver()).Run(null),
            };

            foreach (var response in responses)
            {
                Assert.True(response.CommandProcessError);
                Assert.Null(response.CommandResult);
            }
        }

        [Fact]
        public async Task TimeoutAfterReturnsAFinishedTasksResponse()
        {
            var source = new CancellationTokenSource();
            var response = new Response { CommandResult = 5 };

            Assert.Same(response, await Task.FromResult(response).TimeoutAfter(source, TimeSpan.FromSeconds(5)));
            Assert.False(source.IsCancellationRequested);
        }

        [Fact]
        public async Task TimeoutAfterThrowsAndCancelsOnTimeout()
        {
            // Nothing ever sets a result on this source, so only the timeout can end the wait.
            var never = new TaskCompletionSource<Response>().Task;
            var source = new CancellationTokenSource();

            await Assert.ThrowsAsync<TimeoutException>(() => never.TimeoutAfter(source, TimeSpan.FromMilliseconds(20)));
            Assert.True(source.IsCancellationRequested);
            // A null source is accepted, and the timeout still throws.
            await Assert.ThrowsAsync<TimeoutException>(() => never.TimeoutAfter(null, TimeSpan.FromMilliseconds(20)));
        }
    }
}
