/*
 * Opens the device's mail client with a prefilled support message. The message has a fixed subject
 * and a body of blank lines for the user's text, followed by SystemInfo device details and
 * Flurry.id_flurry.
 */
using System;
using UnityEngine;

public class UIMailButton : MonoBehaviour
{
	public void SendEmail()
	{
		string email = "support@mail.example";
		string subject = this.MyEscapeURL("Fantasy Clicker 1.2.3");
		string device = string.Format("deviceModel {0} \n operatingSystem {1} \n deviceName {2} \n graphicsDeviceName {3} \n graphicsMemorySize {4} \n graphicsDeviceVersion {5} \n processorCount {6} \n systemMemorySize {7} \n id {8} \n", new object[]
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
		string body = this.MyEscapeURL("Text: \r\n \r\n \r\n \r\n \r\n \r\n" + device);
		Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}

	private string MyEscapeURL(string url)
	{
		return WWW.EscapeURL(url).Replace("+", "%20");
	}
}
