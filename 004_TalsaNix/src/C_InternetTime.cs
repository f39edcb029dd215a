/*
 * Obtains the current time from internet time services. GetInternetDateTime first asks NTP servers
 * over UDP through GetFirstNetworkTime, which calls GetNetworkTime once per server. Only when
 * asked, and only if NTP gives nothing, does it fall back to the daytime protocol on TCP port 13
 * across a fixed server list. GetFastestNISTDate uses the same daytime parsing on five randomly
 * ordered servers. The helpers signal failure with DateTime.MinValue, which GetInternetDateTime
 * turns into 1 January 1900; the NTP path returns UTC, while the daytime paths convert to local
 * time.
 */
using System;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.Sockets;

namespace TalsaNix
{
  /// <summary>
  /// Internet time gathering from NIST servers
  /// </summary>
  class C_InternetTime
  {

    /// <summary>
    /// Scan set of nist servers and return the fastest responding one's time
    /// </summary>
    /// <returns></returns>
    public static DateTime GetFastestNISTDate()
    {
      // Stays MinValue when no server gives a usable reply.
      DateTime rtnDate = DateTime.MinValue;
      string[] servers = new string[] { "time-a.nist.gov", "time-b.nist.gov", "nist1.aol-va.symmetricom.com", "nist1.columbiacountyga.gov", 
                                        "nist1-chi.ustiming.org", "nist.expertsmi.com", "nist.netservicesgroup.com", "nist1-ny.ustiming.org", 
                                        "nist1-nj.ustiming.org", "nist1-pa.ustiming.org" };

      // Create a seperate list of servers to work against
      Random rnd = new Random();
      // Sorting on a random key shuffles the list, so each call tries the servers in a different
      // order.
      var workServers = from s
                          in servers
                          orderby rnd.NextDouble()
                          select s;

      // Work through maximum of 5 servers, or stop at first result that matches our needs
      foreach (string server in workServers.Take(5))
      {
        // At most five of the shuffled servers are tried, and the first usable reply is returned
        // rather than the quickest one.
        try
        {
          string timeServerResponse = string.Empty;
          // The daytime service sends its reply and closes the connection, which is what lets
          // ReadToEnd return.
          using (StreamReader reader = new StreamReader(new TcpClient(server, 13).GetStream()))
          {
            timeServerResponse = reader.ReadToEnd();
          }

          if (!string.IsNullOrEmpty(timeServerResponse))
          {
            // Space-separated fields: index 1 is the date as yy-mm-dd, index 2 the time as
            // hh:mm:ss, and index 5 must be "0" for the reply to be used.
            string[] timeServerPieces = timeServerResponse.Split(' ');
            if (timeServerPieces.Length >= 6)
            {
              //If master server then return time
              string master_server = timeServerPieces[5];
              if (master_server == "0")
              {
                string[] utcDate = timeServerPieces[1].Split('-');
                string[] utcTime = timeServerPieces[2].Split(':');

                // The two-digit year gets 2000 added. The result has Kind Unspecified, which
                // ToLocalTime treats as UTC when converting to local time.
                DateTime utcDateTime = new DateTime(Convert.ToInt32(utcDate[0]) + 2000, Convert.ToInt32(utcDate[1]), Convert.ToInt32(utcDate[2]), Convert.ToInt32(utcTime[0]), Convert.ToInt32(utcTime[1]), Convert.ToInt32(utcTime[2]));
                rtnDate = utcDateTime.ToLocalTime();
                return rtnDate;
              }
            }
          }
        }
        catch (Exception)
        {
          // we dont want a timeout or dns problem to stop execution, so 
          // eat the exceptions
        }
      }

      // MinValue when none of the tried servers answered usably.
      return rtnDate;

    }

    public static DateTime GetInternetDateTime(bool checkAllServers = false)
    {
      // This list is used only by the fallback below.
      DateTime date = DateTime.MinValue;
      string[] servers = new string[] { "time-a.nist.gov", "time-b.nist.gov", "nist1.aol-va.symmetricom.com", "nist1.columbiacountyga.gov", 
                                        "nist1-chi.ustiming.org", "nist.expertsmi.com", "nist.netservicesgroup.com", "nist1-ny.ustiming.org", 
                                        "nist1-nj.ustiming.org", "nist1-pa.ustiming.org" };


      // Přednostně zkusím čas ze sítě
      date = GetFirstNetworkTime();

      // Nenaleznen čas
      if ((checkAllServers) && (date == DateTime.MinValue))
      {
        // Unlike GetFastestNISTDate, every listed server is tried in its fixed order until one
        // qualifies.
        foreach (string server in servers)
        {
          try
          {
            string timeServerResponse = string.Empty;
            using (StreamReader reader = new StreamReader(new TcpClient(server, 13).GetStream()))
            {
              timeServerResponse = reader.ReadToEnd();
            }

            if (!string.IsNullOrEmpty(timeServerResponse))
            {
              string[] timeServerPieces = timeServerResponse.Split(' ');
              if (timeServerPieces.Length >= 6)
              {
                //we received a correct response so lets check if its the master, if it is return time
                string master_server = timeServerPieces[5];
                if (master_server == "0")
                {
                  string[] utcDate = timeServerPieces[1].Split('-');
                  string[] utcTime = timeServerPieces[2].Split(':');

                  // Same parsing as GetFastestNISTDate: the year gets 2000 added, and the UTC
                  // parts are converted to local time.
                  DateTime utcDateTime = new DateTime(Convert.ToInt32(utcDate[0]) + 2000, Convert.ToInt32(utcDate[1]), Convert.ToInt32(utcDate[2]), Convert.ToInt32(utcTime[0]), Convert.ToInt32(utcTime[1]), Convert.ToInt32(utcTime[2]));
                  date = utcDateTime.ToLocalTime();
                  return date;
                }
              }
            }
          }
          catch (Exception)
          {
            // we dont want a timeout or dns problem to stop execution, so 
            // eat the exceptions
          }
        }
      }

      // Any earlier value, in practice MinValue from failed lookups, is raised to 1 January 1900,
      // which callers receive when no time was found.
      if (date < new DateTime(1900, 1, 1))
      {
        date = new DateTime(1900, 1, 1);
      }

      // Nenalezen žádný internetový datum, vracím 1.1.1900
      return date;

    }

    /// <summary>
    /// Returns first NTP time of fixed servers
    /// </summary>
    /// <returns></returns>
    public static DateTime GetFirstNetworkTime()
    {
      // Tried in order; the second server is asked only if the first gives nothing.
      string[] servers = new string[] { "time.windows.com","pool.ntp.org" };
      DateTime date = DateTime.MinValue;
      foreach (string server in servers)
      {
        date = GetNetworkTime(server);
        // Any real time is later than MinValue, so the loop stops at the first success.
        if (date > DateTime.MinValue) break;
      }
      return date;
    }

    /// <summary>
    /// Gets time for server
    /// </summary>
    /// <param name="ntpServer"></param>
    /// <returns></returns>
    public static DateTime GetNetworkTime(string ntpServer = "time.windows.com")
    {
      var rtnDate = DateTime.MinValue;

      try
      {
        // NTP message size - 16 bytes of the digest (RFC 2030)
        var ntpData = new byte[48];

        //Setting the Leap Indicator, Version Number and Mode values
        ntpData[0] = 0x1B; //LI = 0 (no warning), VN = 3 (IPv4 only), Mode = 3 (Client Mode)

        // Only the first resolved IPv4 address is used, and a failure to resolve ends in the catch.
        var addresses = Dns.GetHostEntry(ntpServer).AddressList;

        //The UDP port number assigned to NTP is 123
        var ipEndPoint = new IPEndPoint(addresses.FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork), 123);
        //NTP uses UDP

        using (var socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
        {

        // Three-second limits make an unreachable server throw into the catch instead of blocking.
        socket.SendTimeout = 3000;
        socket.ReceiveTimeout = 3000;

        socket.Connect(ipEndPoint);

        socket.Send(ntpData);
        // The reply overwrites the same 48-byte buffer that was sent.
        socket.Receive(ntpData);
        socket.Close();
        }

        //Offset to get to the "Transmit Timestamp" field (time at which the reply 
        //departed the server for the client, in 64-bit timestamp format."
        const byte serverReplyTime = 40;

        // Big-endian whole seconds since 1900, read from bytes 40 to 43.
        ulong intPart = (ulong)ntpData[serverReplyTime] << 24 | (ulong)ntpData[serverReplyTime + 1] << 16 | (ulong)ntpData[serverReplyTime + 2] << 8 | (ulong)ntpData[serverReplyTime + 3];
        // Fraction of a second from bytes 44 to 47, in units of 1/2^32 second.
        ulong fractPart = (ulong)ntpData[serverReplyTime + 4] << 24 | (ulong)ntpData[serverReplyTime + 5] << 16 | (ulong)ntpData[serverReplyTime + 6] << 8 | (ulong)ntpData[serverReplyTime + 7];

        // For example, fractPart 0x80000000 adds 0x80000000 * 1000 / 0x100000000 = 500 ms to
        // intPart * 1000.
        var milliseconds = intPart * 1000ul + fractPart * 1000ul / 0x100000000L;

        //**UTC** time
        rtnDate = new DateTime(1900, 1, 1).AddMilliseconds((long)milliseconds);
      }
      catch { }

      // MinValue when any step above failed.
      return rtnDate;
    }
  }
}
