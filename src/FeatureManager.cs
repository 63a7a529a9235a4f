/*
 * Static helpers for toasts, message dialogs and feedback mail. handleException is where the ad
 * code sends caught exceptions. The first call clears exceptionFlag, shows a toast and opens a
 * mail draft holding the stack trace, and later calls do nothing while the flag stays false.
 */
using UnityEngine;

public class FeatureManager : MonoBehaviour {

	public static bool exceptionFlag = true;

	public static void showToast (string message) {
		AndroidToast.ShowToastNotification(message);
	}
	
	public static void showMessage (string title, string message) {
			AndroidMessage.Create(title, message);
	}
	
	public static void handleException(string stackTrace) {
		if(exceptionFlag) {
			exceptionFlag = false;
			AndroidToast.ShowToastNotification("An exception has been encountered. Please help us resolve it by sending the mail.", 5);
			SendEmail(stackTrace);
		}
	}

	/// <summary>
	/// Type 1 builds a suggestion mail with the device model and OS. Type 2 builds an issue report
	/// that adds graphics, memory and processor details. Any other value opens a draft with an
	/// empty subject and body.
	/// </summary>
	public static void SendEmail(int mailType){
		string m_EmailID = "feedback@studio.example";
		string m_Subject = string.Empty;
		string m_Body = string.Empty;
		if(mailType == 1){
			m_Subject = MyEscapeURL("Suggestions for Real Classic Racer");
			m_Body = MyEscapeURL("\nDevice Model: " + SystemInfo.deviceModel + "\nDevice OS: "+ SystemInfo.operatingSystem +
			"\n\n\n\n\n\n");
		}
		
		if(mailType == 2)
		{ 
			m_Subject = MyEscapeURL("Reporting Issue in Real Classic Racer");
			m_Body = MyEscapeURL("\nDevice Model: " + SystemInfo.deviceModel + "\nDevice OS: "+ SystemInfo.operatingSystem
			+"\nGraphics Device Name: "+ SystemInfo.graphicsDeviceName
			+ "\nGraphics Memory Size: " + SystemInfo.graphicsMemorySize
			+ "\nSystem Memory Size: " + SystemInfo.systemMemorySize
			+ "\nProcessor Type: " + SystemInfo.processorType
			+"\n\n\n\n\n\n");
		}
		Application.OpenURL("mailto:" + m_EmailID + "?subject=" + m_Subject + "&body=" + m_Body);
	}
		
	// An exception report: the stack trace as the body.
	public static void SendEmail(string stackTrace){
		string m_EmailID = "feedback@studio.example";
		string m_Subject = MyEscapeURL("Exception Report");
		string m_Body = MyEscapeURL(stackTrace);
		Application.OpenURL("mailto:" + m_EmailID + "?subject=" + m_Subject + "&body=" + m_Body);
	}

	public static string MyEscapeURL (string url) {
		return WWW.EscapeURL(url).Replace("+", "%20");
	}
}
