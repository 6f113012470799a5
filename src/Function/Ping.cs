/*
 * Sends one ICMP echo and reports the result as text: milliseconds, empty, or a not-found message.
 */
using System;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace QuadeZo.Function
{
    public class Ping
    {
        /// <summary>
        /// Ping一次，返回往返毫秒数；无应答返回空串；找不到主机返回“没有发现主机”
        /// </summary>
        public string NetPing(string IP, int Size, int TimeOut)
        {
            try
            {
                using (System.Net.NetworkInformation.Ping p = new System.Net.NetworkInformation.Ping())
                {
                    // The payload is Size zero bytes and TimeOut is in milliseconds; a timeout or
                    // unreachable reply gives a non-success status, hence "".
                    PingReply reply = p.Send(IP, TimeOut, new byte[Size]);
                    if (reply.Status == IPStatus.Success) return reply.RoundtripTime.ToString();
                    return "";
                }
            }
            catch (PingException)
            {
                // An unresolvable host name surfaces as PingException; argument errors such as a
                // negative Size are not caught and reach the caller.
                return "没有发现主机";
            }
            catch (SocketException)
            {
                return "没有发现主机";
            }
        }
    }
}
