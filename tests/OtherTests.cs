/*
 * Xunit tests for the sound toggles, the touch button, the objects that follow the bike, the
 * fullscreen texture, the image effects, the mud splat and the ads, each driven through Do or Race
 * from the Start base class. Some tests set public fields or statics directly between commands and
 * then wait for the screen to show the change.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class OtherTests : Start
{
	[Fact]
	public void TogglesShowOnOnlyAtVolumeOneAndFollowSettings()
	{
		Assert.Contains("Sound=sound on Music=music on", Do("click Settings"));
		// 0.99 is below 1, so the test expects the sound toggle to show off.
		Settings.volume = 0.99f;
		Settings.musicVolume = 0;
		Assert.Contains("Sound=sound off Music=music off", Do("wait 0.1"));
	}

	[Fact]
	public void TouchButtonShowsItsClickedTextureOnlyWhileTouched()
	{
		Race();
		// The touch at 1150, 50 is expected to land on the button and the touch at 100, 50 to miss
		// it.
		Assert.Contains("TouchButton=touch pressed", Do("touch 1150 50"));
		Assert.Contains("TouchButton=touch at", Do("untouch"));
		Assert.Contains("TouchButton=touch at", Do("touch 100 50"));
	}

	[Fact]
	public void FollowersFollowTheBike()
	{
		string screen = Race();
		// Worked numbers: the chase camera sits at an offset of (3, 1, -9.33) from the bike and
		// the marker 5 units above it; after the checkpoint the bike is 1 unit higher, and each
		// follower is expected to move by the same amount.
		Assert.Contains("bike (0.00, 1.00, 0.00) | camera (3.00, 2.00, -8.33) | camera 2D (0.00, 1.00, -10.00) | marker (0.00, 6.00, 0.00)", screen);
		Do("hit Checkpoint");
		Assert.Contains("bike (0.00, 2.00, 0.00) | camera (3.00, 3.00, -8.33) | camera 2D (0.00, 2.00, -10.00) | marker (0.00, 7.00, 0.00)", Do("load City_01"));
	}

	[Fact]
	public void FullscreenTextureFillsTheCameraHeight()
	{
		// The expected x of -80 equals (1280 − 1440) / 2, which splits the 160 pixels of overhang
		// evenly between both sides of the 1280-wide screen.
		Assert.Contains("Background=background at (-80, 0, 1440, 720)", Do());
		GameObject.Find("Background").GetComponent<FullscreenTexture>().keepAspect = false;
		Assert.Contains("0, 1280, 720)", Do("wait 0.1"));
	}

	[Fact]
	public void ImageEffectsSetTheirMaterialsOrTurnOff()
	{
		string screen = Race();
		Assert.Contains("image effects: ColorCorrectionEffect EdgeDetectEffect GrayscaleEffect", screen);
		// The material property is non-public, so it is read through reflection; the three effects
		// are indexed in the order the screen lists them.
		PropertyInfo material = typeof(ImageEffectBase).GetProperty("material", BindingFlags.Instance | BindingFlags.NonPublic);
		ImageEffectBase[] effects = Camera.main.gameObject.GetComponentsInChildren<ImageEffectBase>();
		Assert.Equal("ramp", ((Texture)((Material)material.GetValue(effects[0])).values["_RampTex"]).name);
		Assert.Equal(0.04f, (float)((Material)material.GetValue(effects[1])).values["_Treshold"], 4);
		Assert.Equal(0.1f, ((Material)material.GetValue(effects[2])).values["_RampOffset"]);

		SystemInfo.supportsImageEffects = false;
		// The flag is restored in finally, so a failed assertion does not leave image effects
		// switched off for the tests that follow.
		try { Assert.Contains("image effects: \n", Do("load City_01")); }
		finally { SystemInfo.supportsImageEffects = true; }
		effects = Camera.main.gameObject.GetComponentsInChildren<ImageEffectBase>();
		Assert.True(effects.All(e => !e.enabled));
	}

	[Fact]
	public void MudSplatShowsOnceAResetTimeFadesAndIsReplaced()
	{
		string screen = Race();
		// The patterns accept any of the listed sprite numbers, because the test does not fix
		// which mud sprite is picked.
		Assert.Matches("MudDecal=mud [12]", screen);
		Assert.Matches("Splat=mud [123]\n", Do("hit Mud"));
		Assert.Matches("Splat=mud [123] alpha 0\\.[3-6]", Do("wait 2.4"));
		Assert.DoesNotContain("Splat", Do("wait 1"));
		Assert.DoesNotContain("Splat", Do("hit Mud"));
		Do("wait 2");
		// The second splat is expected to appear as a clone only once the two-second wait has
		// passed.
		Assert.Matches("Splat\\(Clone\\): Splat\\(Clone\\)=mud", Do("hit Mud"));
	}

	[Fact]
	public void AdsLoadTheBannerShowItAndTheInterstitial()
	{
		Assert.Contains("ad shown: banner at the top", Do("wait 0.1"));
		Assert.Contains("ad shown: interstitial", Do("send Canvas ShowInterstitial"));
		Do("send Canvas loadInterstitial");
		// An InterstitialAd in the ads stub loads only before its first show, so this second show
		// needs loadInterstitial to supply an interstitial that has not been shown yet.
		Assert.Contains("ad shown: interstitial", Do("send Canvas ShowInterstitial"));
	}
}
