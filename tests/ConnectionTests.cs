using System.Linq;
using UIKit;
using WelmeBex.OBD2;
using Xunit;

namespace WelmeBex.Tests
{
	public class ConnectionTests : ScreenTest
	{
		[Fact]
		public void ConnectSetsTheAdapterUpAndPollsWhatTheScreensNeed()
		{
			Start();
			StartAdapter();
			Connect();
			Assert.Equal(new[] { "ATI", "ATZ", "ATE0", "ATL0", "ATH1", "ATSP0", "0100", "0120", "0140" }, Adapter.Requests.Take(9));
			OBD2Device.Current.RequirePIDs(this, PIDs.EngineRpm);
			Assert.True(Screen.WaitFor(s => OBD2Device.Current.LatestValue(PIDs.EngineRpm) == 1726));
		}
	}
}
