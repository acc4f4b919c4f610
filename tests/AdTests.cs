using System;
using Assets.Scripts;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class AdTests : Player
	{
		[Fact]
		public void AnAdPaysItsRewardAndStartsAWaitThatOutlastsALaunch()
		{
			Launch("click Play", "click Level1", "wait 9.5");
			Assert.False(Get<Button>("GetCoin").enabled);
			Play("wait 1");
			var output = Play("click GetCoin", "wait 0.2");

			Assert.Contains("ad: YOUR_ADCOLONY_ZONE_ID_", output);
			Assert.Contains("sound: CashReward", output);
			Assert.Equal("20", Text("Coin"));
			Assert.Equal(20, PlayerPrefs.GetInt(ConstantProject.Coin));
			Assert.False(Get<Button>("GetCoin").enabled);
			Assert.Equal("359", Text("GetCoin"));

			Play("quit");
			Launch("click Play", "click Level1", "wait 5");
			Assert.False(Get<Button>("GetCoin").enabled);
			Assert.InRange(int.Parse(Text("GetCoin")), 350, 354);
		}

		[Fact]
		public void AnUnfilledRequestShowsItsMessageAndFreesTheButton()
		{
			Environment.SetEnvironmentVariable("ADS_NO_FILL", "1");
			try
			{
				Launch("click Play", "click Level1", "wait 10.5", "click GetCoin", "wait 0.2");
				Assert.Equal("Request Interstitial Failed,\n Please Click button get coin again !", Text("Message"));
				Assert.True(Get<Button>("GetCoin").enabled);
			}
			finally
			{
				// The variable is cleared in finally so that a failed assertion does not leave
				// later requests unfilled.
				Environment.SetEnvironmentVariable("ADS_NO_FILL", null);
			}
		}
	}
}
