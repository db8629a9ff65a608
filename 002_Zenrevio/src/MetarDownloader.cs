/*
 * Keeps the state of a background download of text reports: target airports, fetched reports keyed
 * by string, the worker thread, cycle minutes, and run, stop, completion and enable flags. Callers
 * poll IsDownloaded and IsEnabled and drive the work by calling Tick, which forwards to Update.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using System.Net.Http;
using System.IO.Compression;

using System.Web;
using System.Runtime.CompilerServices;

using System.Windows.Forms;

public partial class MetarDownloader
{
    //  Source: http://tgftp.nws.noaa.gov/data/observations/metar/cycles/{ZZ}Z.TXT

    private List<Airport> _airports;
    private string _metarUrl = "http://tgftp.nws.noaa.gov/data/observations/metar/cycles/{ZZ}Z.TXT";
    /// <summary>
    /// Starts at DateTime.MinValue, which is earlier than any real timestamp.
    /// </summary>
    private DateTime _lastDownload = DateTime.MinValue;
    private Dictionary<string, string> _metars;
    private Thread _downloadThread;
    private int[] _cycleMinutes = new int[] { 00, 15, 30 };
    private bool _isRunning;
    private bool _stopRequested;
    private bool _isDownloaded;
    private bool _isEnabled;
    private int _hoursBack = 1;
    private double _latitude;
    private double _longitude;
    /// <summary>
    /// Starts false, so the zero coordinates above hold no real position.
    /// </summary>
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
}
