using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using torneTec.Veos.Common.Libraries.VeosCore;
using torneTec.Veos.Components.VpuManager;
using Xunit;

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
        using (var client = new TcpClient())
        {
            client.Connect(IPAddress.Loopback, 47311);
            client.GetStream().Write(new[] { (byte)SimCommand.Pause, (byte)SimCommand.Start });
            Assert.True(received.TryTake(out string first, 5000));
            Assert.True(received.TryTake(out string second, 5000));
            Assert.Equal(new[] { "Pause", "Start" }, new[] { first, second });
        }
        manager.Reset();
    }

    [Fact]
    public void XcpPacketsReachTheTargetAndAnswersGoBack()
    {
        var proxy = new XcpEthernetProxy();
        var received = new BlockingCollection<(ushort, byte[])>();
        proxy.WriteDataToTarget = (port, data) => received.Add((port, data));
        proxy.Start(47312, 3);
        using (var client = new TcpClient())
        {
            client.Connect(IPAddress.Loopback, 47312);
            client.GetStream().Write(new byte[] { 1, 2, 3 });
            Assert.True(received.TryTake(out var packet, 5000));
            Assert.Equal(47312, packet.Item1);
            Assert.Equal(new byte[] { 1, 2, 3 }, packet.Item2);
            proxy.SendDataToEthernet(new byte[] { 4, 5 });
            var answer = new byte[2];
            client.GetStream().ReadExactly(answer);
            Assert.Equal(new byte[] { 4, 5 }, answer);
        }
        proxy.Stop();
    }
}
