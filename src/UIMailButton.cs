using System;
using UnityEngine;

public class UIMailButton : MonoBehaviour
{
	public void SendEmail()
	{
		string text = "support@mail.example";
		string text2 = this.MyEscapeURL("Fantasy Clicker 1.2.3");
		// The device and hardware details plus the Flurry id go into the body so support can
		// identify the device without asking.
		string text3 = string.Format("deviceModel {0} \n operatingSystem {1} \n deviceName {2} \n graphicsDeviceName {3} \n graphicsMemorySize {4} \n graphicsDeviceVersion {5} \n processorCount {6} \n systemMemorySize {7} \n id {8} \n", new object[]
		{
			SystemInfo.deviceModel,
			SystemInfo.operatingSystem,
			SystemInfo.deviceName,
			SystemInfo.graphicsDeviceName,
			SystemInfo.graphicsMemorySize,
			SystemInfo.graphicsDeviceVersion,
			SystemInfo.processorCount,
			SystemInfo.systemMemorySize,
			Flurry.id_flurry
		});
		// Blank lines leave room for the player's own text above the device details.
		string text4 = this.MyEscapeURL("Text: \r\n \r\n \r\n \r\n \r\n \r\n" + text3);
		Application.OpenURL(string.Concat(new string[]
		{
			"mailto:",
			text,
			"?subject=",
			text2,
			"&body=",
			text4
		}));
	}

	private string MyEscapeURL(string url)
	{
		// EscapeURL turns spaces into '+', which mail clients show literally in a mailto link, so
		// each '+' is replaced with %20.
		return WWW.EscapeURL(url).Replace("+", "%20");
	}
}
