/*
 * Holds the settings for one Android notification as public fields, which a caller fills in before
 * scheduling. Sound, vibration and the LED light all start enabled, so a caller must set them to
 * false to turn them off. Every other field starts at its type's default: zero Id and Delay, null
 * strings, the default SmallIcon enum value and a fully transparent black color.
 */
using System;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
	/// <summary>
	/// Plain data with no checks of its own, so a Delay that is zero or negative, or a null Title
	/// or Message, reaches whatever consumes these parameters unchanged.
	/// </summary>
	public class NotificationParams
	{
		/// <summary>
		/// Notification identifier.
		/// </summary>
        public int Id;

		/// <summary>
		/// Delay after which notification will appear.
		/// </summary>
		public TimeSpan Delay;

		/// <summary>
		/// Title - identifier.
		/// </summary>
        public string Title;

		/// <summary>
		/// Message text.
		/// </summary>
        public string Message;

		/// <summary>
		/// Ticker text - will briefly appear in status bar when notification gets fired.
		/// </summary>
        public string Ticker;

		/// <summary>
		/// Notification icon in status bar.
		/// </summary>
		public NotificationIcon SmallIcon;

		/// <summary>
		/// Color of Android L+ notification icon.
		/// </summary>
		public Color SmallIconColor;

		/// <summary>
		/// Big icon in notification tray. File must be located in Assets/Plugins/Android/res/drawable.
		/// </summary>
		public string LargeIcon;

		/// <summary>
		/// Should notification trigger sound. Default is enabled.
		/// </summary>
		public bool Sound = true;

		/// <summary>
		/// Should notification trigger vibration. Default is enabled.
		/// </summary>
		public bool Vibrate = true;

		/// <summary>
		/// Should notification trigger flashing LED-indicator (shows when device is in idle, can be used as event indicator).
		/// </summary>
		public bool Light = true;
    }
}
