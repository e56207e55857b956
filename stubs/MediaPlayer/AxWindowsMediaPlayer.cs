// Stand-in for the Windows Media Player ActiveX control, which no registry serves and which
// plays sound on a device. It keeps the URL and rate it is given and its play state, and
// makes no sound.
using System.ComponentModel;
using System.Windows.Forms;

namespace AxMicrosoft.MediaPlayer.Interop
{
	public enum WMPPlayState
	{
		wmppsUndefined = 0,
		wmppsStopped = 1,
		wmppsPaused = 2,
		wmppsPlaying = 3
	}

	public class WMPSettings
	{
		public double rate = 1.0;
	}

	public class WMPControls
	{
		internal WMPPlayState state = WMPPlayState.wmppsUndefined;

		public void play() { state = WMPPlayState.wmppsPlaying; }
		public void pause() { state = WMPPlayState.wmppsPaused; }
		public void stop() { state = WMPPlayState.wmppsStopped; }
	}

	public class AxWindowsMediaPlayer : Control, ISupportInitialize
	{
		private readonly WMPControls controls = new WMPControls();
		private readonly WMPSettings playerSettings = new WMPSettings();

		public AxHost.State OcxState { get; set; }
		/// <summary>
		/// Setting URL starts nothing here; the real player autostarts by default.
		/// </summary>
		public string URL { get; set; }
		public WMPSettings settings { get { return playerSettings; } }
		public WMPControls Ctlcontrols { get { return controls; } }
		public WMPPlayState playState { get { return controls.state; } }

		public void BeginInit() { }
		public void EndInit() { }
	}
}
