using System;
using System.Collections.Generic;
using torneTec.Veos.Common.Libraries.VeosCore;
using torneTec.Veos.Common.Libraries.VeosObjectModel;
using torneTec.Veos.Common.Libraries.VeosTypes;
using torneTec.Veos.Components.VpuManager;
using torneTec.Veos.Components.VpuManager.Exceptions;
using Xunit;

public class VpuManagerTests : IDisposable
{
    private readonly VpuManager manager = new VpuManager();
    private readonly SimulationSystem system = new SimulationSystem
    {
        Vpus =
        {
            new Vpu { MemorySize = 8, PortAddress = 2, InitialPortValues = new byte[] { 9 } },
            new Vpu { MemorySize = 8, PortAddress = 6, InitialPortValues = new byte[] { 4, 5 } },
        },
    };

    public void Dispose() => manager.Reset();

    [Fact]
    public void InitializeStartStopAndResetRunEveryVpu()
    {
        manager.Initialize(system);
        Assert.Equal(new uint[] { 1, 2 }, new[] { manager.Vpus[0].ApplicationId, manager.Vpus[1].ApplicationId });
        manager.Start();
        Assert.Equal(new byte[] { 9 }, manager.Vpus[0].ReadTargetArray(2, BaseType.UInt8, 1));
        Assert.Equal(new byte[] { 4, 5 }, manager.Vpus[1].ReadTargetArray(6, BaseType.UInt8, 2));
        manager.Stop();
        Assert.Equal(double.PositiveInfinity, manager.Vpus[1].Trigger());
        manager.Reset();
        Assert.Empty(manager.Vpus);
    }

    [Fact]
    public void VpusAreFoundByObjectId()
    {
        manager.Initialize(system);
        Assert.Same(manager.Vpus[1], manager.Vpus[system.Vpus[1].Id]);
        Assert.Throws<VpuManagerException>(() => manager.Vpus[Guid.NewGuid()]);
    }

    [Fact]
    public void ConfirmedBusMessagesAreReceivedPerController()
    {
        var received = new List<(IBusController, byte[])>();
        manager.BusMessageReceived += (controller, message, data, properties) => received.Add((controller, data));
        manager.Initialize(system);
        var first = new BusController { VpuId = system.Vpus[0].Id };
        var second = new BusController { VpuId = system.Vpus[1].Id };
        var message = new BusMessage();
        manager.SendBusMessage(first, message, new byte[] { 1 });
        manager.SendBusMessage(second, message, new byte[] { 2 });
        manager.ConfirmBusMessage(second, message);
        manager.ConfirmBusMessage(first, message);
        manager.ConfirmBusMessage(first, message);
        Assert.Equal(new (IBusController, byte[])[] { (second, new byte[] { 2 }), (first, new byte[] { 1 }) }, received);
    }

    [Fact]
    public void StartRequestsShutdownWhenAVpuCannotBeStarted()
    {
        bool shutdownRequested = false;
        manager.ShutdownProcessRequested += () => shutdownRequested = true;
        ((Vpu)system.Vpus[1]).PortAddress = 7;
        manager.Initialize(system);
        Assert.Throws<VpuManagerException>(manager.Start);
        Assert.True(shutdownRequested);
    }
}
