using System;
using Mongaba.Core;
using Mongaba.Core.DataContracts;
using Mongaba.Core.Exceptions;
using Xunit;

namespace Mongaba.Tests
{
    public class CoordinatorTests
    {
        [Fact]
        public void RegisteringTheSameProcessTwiceFails()
        {
            var coordinator = new MongabaCoordinator(new GroupContract { Id = "g", Name = "grupo" });
            var process = new ProcessContract { Id = "p", Address = "127.0.0.1", User = new UserContract { Name = "ana" } };
            coordinator.RegisterProcess(process);

            Assert.Throws<ProcessAlreadyExistsException>(() => coordinator.RegisterProcess(process));
            Assert.Single(coordinator.getProcesses());
        }
    }
}
