using System;
using System.Collections.Generic;
using System.Threading;

using System.Net.Http;
using System.IO.Compression;

using System.Web;
using System.Runtime.CompilerServices;

using System.Windows.Forms;
using Airport = CyvoTor.Airport;

public partial class MetarDownloader
{
    //  Source: http://tgftp.nws.noaa.gov/data/observations/metar/cycles/{ZZ}Z.TXT

    private List<Airport> _airports;
    /// <summary>
    /// The {ZZ} placeholder stands for the cycle hour, giving one report file per hour such as
    /// 06Z.TXT.
    /// </summary>
    private string _metarUrl = "http://tgftp.nws.noaa.gov/data/observations/metar/cycles/{ZZ}Z.TXT";
    /// <summary>
    /// MinValue marks that no download has happened yet, so the first check always finds a cycle
    /// due.
    /// </summary>
    private DateTime _lastDownload = DateTime.MinValue;
    private Dictionary<string, string> _metars;
    private Thread _downloadThread;
    /// <summary>
    /// Minutes past the hour that count as download cycles, so at most three per hour.
    /// </summary>
    private int[] _cycleMinutes = new int[] { 00, 15, 30 };
    private bool _isRunning;
    private bool _stopRequested;
    private bool _isDownloaded;
    private bool _isEnabled;
    private int _hoursBack = 1;
    private double _latitude;
    private double _longitude;
    private bool _positionKnown;


    private static MetarDownloader _instance;


    public bool IsDownloaded { [MethodImpl(MethodImplOptions.NoInlining)] get { return _isDownloaded; } }

    public bool IsEnabled
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _isEnabled;
        }
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Tick() => Update();

    /// <summary>
    /// Starts a download on its own thread when a cycle (a minute of _cycleMinutes) has begun
    /// since the last one and no download is running.
    /// </summary>
    private void Update()
    {
        DateTime now = DateTime.UtcNow;
        DateTime cycle = now.Date.AddHours(now.Hour).AddMinutes(System.Linq.Enumerable.Max(System.Linq.Enumerable.Where(_cycleMinutes, m => m <= now.Minute)));
        if (_isRunning || _lastDownload >= cycle)
            return;
        _isRunning = true;
        _lastDownload = now;
        _downloadThread = new Thread(() => Download(now)) { IsBackground = true };
        _downloadThread.Start();
    }

    /// <summary>
    /// Reads the cycle files from _hoursBack hours ago up to the current hour, so a newer report
    /// of a station replaces an older one. In a file every report line ("EDDF 140520Z ...") follows
    /// its date line ("2026/12/14 05:20").
    /// </summary>
    private void Download(DateTime now)
    {
        Dictionary<string, string> metars = new Dictionary<string, string>();
        try
        {
            using (HttpClient client = new HttpClient())
            {
                for (int back = _hoursBack; back >= 0 && !_stopRequested; back--)
                {
                    string text = client.GetStringAsync(_metarUrl.Replace("{ZZ}", now.AddHours(-back).Hour.ToString("00"))).Result;
                    foreach (string line in text.Split('\n'))
                    {
                        string report = line.Trim();
                        if (report.Length > 5 && report[4] == ' ' && char.IsLetter(report[0]))
                            metars[report.Substring(0, 4)] = report;
                    }
                }
            }
            _metars = metars;
            _isDownloaded = true;
        }
        catch (Exception ex)
        {
            System.Diagnostics.Trace.WriteLine("METAR download failed: " + ex.Message);
        }
        finally
        {
            _isRunning = false;
        }
    }
}
