// Plays the simulator host.
using System;
using torneTec.Veos.Common.Libraries.VeosCore;
using torneTec.Veos.Common.Libraries.VeosObjectModel;
using torneTec.Veos.Common.Libraries.VeosTypes;
using torneTec.Veos.Components.VpuManager;

var engine = new Vpu { MemorySize = 64, Symbols = { ["speed"] = 16 }, PortAddress = 16, InitialPortValues = new byte[2], TickTime = 0.25, CycleTime = 2 };
var system = new SimulationSystem { Vpus = { engine, new Vpu() } };
var manager = new VpuManager();
manager.BusMessageReceived += (controller, message, data, properties) => Console.WriteLine($"Bus message received: {BitConverter.ToString(data)}");
manager.Initialize(system);
manager.Start();
ISilPilVpu vpu = manager.Vpus[0];
var variable = new VariableDescriptor { NumberOfElements = 2 };
vpu.SetStimulusVariable(new StimulusVariable { SymbolName = "speed", Variable = variable, Samples = { [1] = new byte[] { 10, 20 }, [2] = new byte[] { 30, 40 } } });
// Each Trigger handles the event at the time it returned last, so events at 0, 0.5 … 3 s are
// processed, and the ports read 0A-14 from 1 s on and 1E-28 from 2 s on.
for (double time = 0; time <= 3;)
{
    time = vpu.Trigger();
    Console.WriteLine($"Port values {BitConverter.ToString(vpu.VpuPortsAccessor.Values)}, next event at {time} s");
}
var controller = new BusController { VpuId = system.Vpus[1].Id };
var message = new BusMessage();
manager.SendBusMessage(controller, message, new byte[] { 1, 2, 3 });
manager.ConfirmBusMessage(controller, message);
manager.Stop();
manager.Reset();
