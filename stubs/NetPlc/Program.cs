// STAND-IN for the controller's network side: Modbus over UDP on 127.0.0.1, as AccessForm's LAN connect talks it.
// Usage: mono NetPlc.exe PORT NETPASSWORD
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace NetPlc
{
    class Program
    {
        static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            byte[] password = Encoding.Default.GetBytes(args[1]);
            ushort[] registers = new ushort[100];	// holding registers 40001..40100

            UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
            Console.WriteLine("NetPlc on 127.0.0.1:" + port);

            while (true)
            {
                IPEndPoint remote = null;
                byte[] req = udp.Receive(ref remote);
                if (req.Length < 12) continue;

                int address = req[8] * 256 + req[9];
                int count = req[10] * 256 + req[11];
                Console.WriteLine(remote + " fn " + req[7] + " reg " + (40001 + address) + " count " + count);
                // A range past register 40100 is dropped with no reply, as is any function but 3
                // or 16 below; a Modbus server answers both with an exception response.
                if (address + count > registers.Length) continue;

                // 40076 reads 2 once 40060..40075 hold the password, 1 otherwise
                bool open = true;
                for (int i = 0; i < 16; i++)
                    if (registers[59 + i] != (i < password.Length ? password[i] : 0)) open = false;
                registers[75] = (ushort)(open ? 2 : 1);

                byte[] reply;
                if (req[7] == 3)
                {
                    reply = new byte[9 + count * 2];
                    reply[8] = (byte)(count * 2);
                    for (int i = 0; i < count; i++)
                    {
                        reply[9 + i * 2] = (byte)(registers[address + i] >> 8);
                        reply[10 + i * 2] = (byte)registers[address + i];
                    }
                }
                else if (req[7] == 16 && req.Length >= 13 + count * 2)
                {
                    for (int i = 0; i < count; i++)
                        registers[address + i] = (ushort)(req[13 + i * 2] * 256 + req[14 + i * 2]);
                    reply = new byte[12];
                    Array.Copy(req, 8, reply, 8, 4);
                }
                else continue;

                reply[0] = req[0];	// transaction id
                reply[1] = req[1];
                reply[4] = (byte)((reply.Length - 6) >> 8);
                reply[5] = (byte)(reply.Length - 6);
                reply[6] = req[6];	// unit id
                reply[7] = req[7];
                udp.Send(reply, reply.Length, remote);
            }
        }
    }
}
