/*
 * xUnit creates a new instance for each test, so every test starts from a fresh manager
 * initialized with two VPUs; their SwDevPort stays 0, so the system picks the listener's port. The
 * tests mostly check the second VPU: 16 bytes of memory, speed at 8, port bytes 4 and 5 starting
 * as 1 and 2, and a local cycle of 2 × 0.5 = 1 s. TcpTests use real loopback sockets on fixed
 * ports and wait up to 5 s for each answer.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Sockets;
using torneTec.Veos.Common.Libraries.VeosCore;
using torneTec.Veos.Common.Libraries.VeosObjectModel;
using torneTec.Veos.Common.Libraries.VeosTypes;
using torneTec.Veos.Components.VpuManager;
using torneTec.Veos.Components.VpuManager.Exceptions;
using Xunit;

public class VpuManagerTests
{
    private readonly VpuManager manager = new();
    private readonly SimulationSystem system = new()
    {
        Vpus = { new Vpu(), new Vpu { MemorySize = 16, Symbols = { ["speed"] = 8 }, PortAddress = 4, InitialPortValues = new byte[] { 1, 2 }, TickTime = 0.5, CycleTime = 2 } },
    };

    private readonly ISilPilVpu vpu;

    public VpuManagerTests()
    {
        manager.Initialize(system);
        vpu = manager.Vpus[1];
    }

    [Fact]
    public void InitializeStartStopAndResetRunEveryVpu()
    {
        // Application Ids count from 1 in list order, so the second VPU gets 2.
        Assert.Equal(2u, vpu.ApplicationId);
        manager.Start();
        Assert.Equal(new byte[] { 1, 2 }, vpu.ReadTargetArray(4, BaseType.UInt8, 2));
        manager.Stop();
        Assert.Equal(double.PositiveInfinity, vpu.Trigger());
        manager.Reset();
        Assert.Empty(manager.Vpus);
    }

    [Fact]
    public void VpusAreFoundByObjectId()
    {
        Assert.Same(vpu, manager.Vpus[system.Vpus[1].Id]);
        Assert.Throws<VpuManagerException>(() => manager.Vpus[Guid.NewGuid()]);
    }

    [Fact]
    public void TriggerRunsCyclesOnTheLocalClockUntilStop()
    {
        vpu.Drift = 1;
        vpu.Offset = 3;
        // Local time starts at Offset 3 and each 1 s local cycle is 0.5 s global, since global =
        // (local - 3) / 2.
        Assert.Equal(0, vpu.Start());
        Assert.Equal(0.5, vpu.Trigger());
        Assert.Equal(1, vpu.Trigger());
        vpu.Stop();
        Assert.Equal(double.PositiveInfinity, vpu.Trigger());
    }

    [Fact]
    public void TargetMemoryIsAddressedBySymbolAndChecked()
    {
        var variable = new VariableDescriptor { Offset = 2 };
        Assert.Equal(10u, vpu.DetermineTargetAddress("speed", variable));
        vpu.WriteTargetArray(10, new byte[] { 1, 2, 3, 4 }, BaseType.Int16, 2);
        // Two Int16 elements fill 4 bytes at 10 to 13; the zeros at 9 and 14 show nothing else was
        // touched.
        Assert.Equal(new byte[] { 0, 1, 2, 3, 4, 0 }, vpu.ReadTargetArray(9, BaseType.UInt8, 6));
        Assert.Throws<VpuManagerException>(() => vpu.DetermineTargetAddress("unknown", variable));
        // 12 + 8 = 20 here and 14 + 4 = 18 on the next line both pass the 16-byte end.
        Assert.Throws<VpuManagerException>(() => vpu.ReadTargetArray(12, BaseType.Float64, 1));
        Assert.Throws<VpuManagerException>(() => vpu.WriteTargetArray(14, new byte[4], BaseType.Float32, 1));
    }

    [Fact]
    public void PortValuesGoToTheTargetAndBack()
    {
        vpu.WriteTargetArray(5, new byte[] { 7 }, BaseType.UInt8, 1);
        // Without Download, Values comes only from memory: byte 5 is the second port byte.
        vpu.Trigger();
        Assert.Equal(new byte[] { 0, 7 }, vpu.VpuPortsAccessor.Values);
        vpu.Download();
        Assert.Equal(new byte[] { 1, 2 }, vpu.ReadTargetArray(4, BaseType.UInt8, 2));
    }

    [Fact]
    public void DueStimulusSamplesAreWrittenIntoTheTarget()
    {
        vpu.SetStimulusVariable(new StimulusVariable
        {
            SymbolName = "speed", Variable = new VariableDescriptor { NumberOfElements = 1 }, Samples = { [1] = new byte[] { 5 }, [2] = new byte[] { 6 } },
        });
        // No Download is needed; the default BaseType Int8 makes each sample one byte at address
        // 8.
        vpu.Start();
        vpu.Trigger();
        // The first Trigger handles time 0, before either sample is due.
        Assert.Equal(0, vpu.ReadTargetArray(8, BaseType.UInt8, 1)[0]);
        vpu.Trigger();
        vpu.Trigger();
        // The second and third Triggers handle 1 s and 2 s; the latest due sample, 6, wins.
        Assert.Equal(6, vpu.ReadTargetArray(8, BaseType.UInt8, 1)[0]);
    }

    [Fact]
    public void ConfirmedBusMessagesAreReceivedPerControllerUnlessDropped()
    {
        var received = new List<object>();
        manager.BusMessageReceived += (controller, message, data, properties) => received.AddRange(new object[] { controller, data[0] });
        var first = new BusController { VpuId = system.Vpus[1].Id };
        var second = new BusController { VpuId = system.Vpus[0].Id };
        var message = new BusMessage();
        manager.SendBusMessage(first, message, new byte[] { 1 });
        manager.SendBusMessage(second, message, new byte[] { 2 });
        manager.ConfirmBusMessage(second, message);
        manager.ConfirmBusMessage(first, message);
        // The repeated confirmation finds nothing and adds nothing.
        manager.ConfirmBusMessage(first, message);
        // vpu is the VPU the first controller addresses, so the next message is dropped.
        vpu.ComStackAccessor.FailureInjectionEnabled = true;
        manager.SendBusMessage(first, message, new byte[] { 3 });
        manager.ConfirmBusMessage(first, message);
        // Entries follow confirmation order, not send order.
        Assert.Equal(new object[] { second, (byte)2, first, (byte)1 }, received);
    }

    [Fact]
    public void StartRequestsShutdownWhenAVpuCannotBeStarted()
    {
        bool shutdownRequested = false;
        manager.ShutdownProcessRequested += () => shutdownRequested = true;
        ((Vpu)system.Vpus[1]).PortAddress = 15;
        // Port bytes at 15 and 16 end past the 16-byte memory, so the write in Download throws;
        // the object model is read at download time, so changing it after Initialize counts.
        Assert.Throws<VpuManagerException>(manager.Start);
        Assert.True(shutdownRequested);
    }
}

public class TcpTests
{
    [Fact]
    public void SwDevCommandsRaiseTheirEvents()
    {
        var manager = new VpuManager();
        var received = new BlockingCollection<string>();
        manager.SimulationPause += () => received.Add("Pause");
        manager.AddSimCommand += command => received.Add(command.ToString());
        manager.Initialize(new SimulationSystem { SwDevPort = 47311 });
        using var client = new TcpClient("localhost", 47311);
        // With one-byte packets the two bytes become two commands: Pause raises its own event, and
        // Start goes to AddSimCommand.
        client.GetStream().Write(new[] { (byte)SimCommand.Pause, (byte)SimCommand.Start });
        received.TryTake(out string first, 5000);
        received.TryTake(out string second, 5000);
        Assert.Equal(new[] { "Pause", "Start" }, new[] { first, second });
    }

    [Fact]
    public void XcpPacketsReachTheTargetAndAnswersGoBack()
    {
        var proxy = new XcpEthernetProxy();
        var received = new BlockingCollection<string>();
        proxy.WriteDataToTarget = (port, data) => received.Add($"{port}: {BitConverter.ToString(data)}");
        proxy.Start(47312, 3);
        using var client = new TcpClient("localhost", 47312) { ReceiveTimeout = 5000 };
        client.GetStream().Write(new byte[] { 1, 2, 3 });
        received.TryTake(out string packet, 5000);
        Assert.Equal("47312: 01-02-03", packet);
        // Once the packet has arrived, the listener holds this client, so SendData has a
        // connection to write to.
        proxy.SendDataToEthernet(new byte[] { 4, 5 });
        Assert.Equal(new[] { 4, 5 }, new[] { client.GetStream().ReadByte(), client.GetStream().ReadByte() });
        proxy.Stop();
    }
}
