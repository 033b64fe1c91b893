using System.Collections.Generic;
using torneTec.Veos.Common.Libraries.VeosObjectModel;
using torneTec.Veos.Common.Libraries.VeosTypes;
using torneTec.Veos.Components.VpuManager;
using torneTec.Veos.Components.VpuManager.Exceptions;
using Xunit;

public class SilPilVpuTests
{
    private readonly List<byte[]> confirmed = new List<byte[]>();
    private readonly Vpu model = new Vpu
    {
        MemorySize = 16, Symbols = { ["speed"] = 8 }, PortAddress = 4, InitialPortValues = new byte[] { 1, 2 }, TickTime = 0.5, CycleTime = 2,
    };
    private readonly SilPilVpu vpu;

    public SilPilVpuTests() => vpu = new SilPilVpu(1, model, (controller, message, data) => confirmed.Add(data));

    [Fact]
    public void TriggerRunsCyclesOnTheLocalClockUntilStop()
    {
        vpu.Drift = 1;
        vpu.Offset = 3;
        Assert.Equal(0, vpu.Start());
        Assert.Equal(0.5, vpu.Trigger());
        Assert.Equal(1, vpu.Trigger());
        vpu.Stop();
        Assert.Equal(double.PositiveInfinity, vpu.Trigger());
    }

    [Fact]
    public void TargetMemoryIsAddressedBySymbolAndChecked()
    {
        var variable = new VariableDescriptor { Offset = 2, BaseType = BaseType.Int16, NumberOfElements = 2 };
        uint address = vpu.DetermineTargetAddress("speed", variable);
        Assert.Equal(10u, address);
        vpu.WriteTargetArray(address, new byte[] { 1, 2, 3, 4 }, BaseType.Int16, 2);
        Assert.Equal(new byte[] { 0, 1, 2, 3, 4, 0 }, vpu.ReadTargetArray(9, BaseType.UInt8, 6));
        Assert.Throws<VpuManagerException>(() => vpu.DetermineTargetAddress("unknown", variable));
        Assert.Throws<VpuManagerException>(() => vpu.ReadTargetArray(12, BaseType.Float64, 1));
        Assert.Throws<VpuManagerException>(() => vpu.WriteTargetArray(14, new byte[4], BaseType.Float32, 1));
    }

    [Fact]
    public void PortValuesGoToTheTargetAndBack()
    {
        vpu.Download();
        vpu.WriteTargetArray(5, new byte[] { 7 }, BaseType.UInt8, 1);
        vpu.VpuPortsAccessor.ReadPortValuesFromTarget();
        Assert.Equal(new byte[] { 1, 7 }, vpu.VpuPortsAccessor.Values);
        vpu.VpuPortsAccessor.ResetInitialValues();
        vpu.VpuPortsAccessor.WritePortValuesToTarget();
        Assert.Equal(new byte[] { 1, 2 }, vpu.ReadTargetArray(4, BaseType.UInt8, 2));
    }

    [Fact]
    public void DueStimulusSamplesAreWrittenIntoTheTarget()
    {
        vpu.SetStimulusVariable(new StimulusVariable
        {
            SymbolName = "speed",
            Variable = new VariableDescriptor { BaseType = BaseType.UInt8, NumberOfElements = 1 },
            Samples = { [1] = new byte[] { 5 }, [2] = new byte[] { 6 } },
        });
        vpu.Start();
        vpu.Trigger();
        Assert.Equal(new byte[] { 0 }, vpu.ReadTargetArray(8, BaseType.UInt8, 1));
        vpu.Trigger();
        vpu.Trigger();
        Assert.Equal(new byte[] { 6 }, vpu.ReadTargetArray(8, BaseType.UInt8, 1));
    }

    [Fact]
    public void FailureInjectionDropsTheMessage()
    {
        var controller = new BusController();
        var message = new BusMessage();
        vpu.ComStackAccessor.FailureInjectionEnabled = true;
        vpu.ComStackAccessor.SendBusMessage(controller, message, new byte[] { 1 });
        vpu.ComStackAccessor.ConfirmBusMessage(controller, message);
        vpu.ComStackAccessor.FailureInjectionEnabled = false;
        vpu.ComStackAccessor.ConfirmBusMessage(controller, message);
        Assert.Empty(confirmed);
    }
}
