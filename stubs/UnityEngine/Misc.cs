// Engine stand-in: key codes and other small enums, attributes, layers, system information and the platform game service.
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public enum KeyCode
	{
		Backspace = 8,
		Tab = 9,
		Return = 13,
		Escape = 27,
		Space = 32,
		Alpha0 = 48,
		Alpha1 = 49,
		Alpha2 = 50,
		Alpha3 = 51,
		Alpha4 = 52,
		Alpha5 = 53,
		Alpha6 = 54,
		Alpha7 = 55,
		Alpha8 = 56,
		Alpha9 = 57,
		A = 97,
		B = 98,
		C = 99,
		D = 100,
		E = 101,
		F = 102,
		G = 103,
		H = 104,
		I = 105,
		J = 106,
		K = 107,
		L = 108,
		M = 109,
		N = 110,
		O = 111,
		P = 112,
		Q = 113,
		R = 114,
		S = 115,
		T = 116,
		U = 117,
		V = 118,
		W = 119,
		X = 120,
		Y = 121,
		Z = 122,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		F1 = 282,
		F2 = 283,
		F3 = 284,
		F4 = 285,
		F5 = 286,
		F6 = 287,
		F7 = 288,
		F8 = 289,
		F9 = 290,
		F10 = 291,
		F11 = 292,
		F12 = 293,
		RightShift = 303,
		LeftShift = 304,
		RightControl = 305,
		LeftControl = 306,
		RightAlt = 307,
		LeftAlt = 308,
		Mouse0 = 323,
		Mouse1 = 324,
		Mouse2 = 325,
		JoystickButton0 = 330,
		JoystickButton1 = 331,
		JoystickButton2 = 332,
		JoystickButton3 = 333,
		JoystickButton4 = 334,
		JoystickButton5 = 335,
		JoystickButton6 = 336,
		JoystickButton7 = 337,
		JoystickButton8 = 338,
		JoystickButton9 = 339,
		JoystickButton10 = 340,
		JoystickButton11 = 341,
		JoystickButton12 = 342,
		JoystickButton13 = 343,
		JoystickButton14 = 344,
		JoystickButton15 = 345,
		JoystickButton16 = 346,
		JoystickButton17 = 347,
		JoystickButton18 = 348,
		JoystickButton19 = 349
	}

	public enum LogType
	{
		Error = 0,
		Assert = 1,
		Warning = 2,
		Log = 3,
		Exception = 4
	}

	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}

	// The players the host can stand for: this machine's desktop and the two touch devices.
	public enum RuntimePlatform
	{
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13
	}

	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4
	}

	// Editor-only markers: nothing reads them here.
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public abstract class PropertyAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : PropertyAttribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}

	public struct LayerMask
	{
		// The layers a new project has; any other name is unknown.
		public static int NameToLayer(string layerName)
		{
			switch (layerName)
			{
				case "Default":
					return 0;
				case "TransparentFX":
					return 1;
				case "Ignore Raycast":
					return 2;
				case "Water":
					return 4;
				case "UI":
					return 5;
				case "GUI":
					return 8;
				default:
					return -1;
			}
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	// What this machine is, as far as the runtime tells; there is no graphics device.
	public static class SystemInfo
	{
		private static readonly string _deviceUniqueIdentifier = MakeDeviceIdentifier();

		public static string operatingSystem
		{
			get
			{
				return System.Runtime.InteropServices.RuntimeInformation.OSDescription;
			}
		}

		public static int systemMemorySize
		{
			get
			{
				long megabytes = GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024L * 1024L);
				return (int)Math.Min(megabytes, int.MaxValue);
			}
		}

		public static int graphicsMemorySize
		{
			get
			{
				return 0;
			}
		}

		public static int graphicsShaderLevel
		{
			get
			{
				return 0;
			}
		}

		public static int graphicsPixelFillrate
		{
			get
			{
				return 0;
			}
		}

		public static bool supportsShadows
		{
			get
			{
				return false;
			}
		}

		public static bool supportsRenderTextures
		{
			get
			{
				return false;
			}
		}

		// None without a graphics device; the host may say the machine it stands for has them.
		public static bool supportsImageEffects { get; set; }

		public static int supportedRenderTargetCount
		{
			get
			{
				return 0;
			}
		}

		// The same on every run on this machine: hex of the SHA-1 of the machine name.
		public static string deviceUniqueIdentifier
		{
			get
			{
				return _deviceUniqueIdentifier;
			}
		}

		private static string MakeDeviceIdentifier()
		{
			byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName));
			return Convert.ToHexString(hash).ToLowerInvariant();
		}
	}

	// Unloading happens at once, so the operation is always done.
	public class AsyncOperation
	{
	}

	// Stands in for the platform's game service (sign-in, scores, achievements), which can't be
	// had here: the player is never signed in, so every request answers false or empty at once.
	public static class Social
	{
		private static readonly ILocalUser _localUser = new LocalUser();

		public static ILocalUser localUser
		{
			get
			{
				return _localUser;
			}
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (callback != null)
			{
				callback(false);
			}
		}

		public static void ShowAchievementsUI()
		{
		}

		public static void ShowLeaderboardUI()
		{
		}

		public static IAchievement CreateAchievement()
		{
			return new Achievement();
		}

		public static void LoadAchievements(Action<IAchievement[]> callback)
		{
			if (callback != null)
			{
				callback(new IAchievement[0]);
			}
		}

		private sealed class LocalUser : ILocalUser
		{
			public string userName
			{
				get
				{
					return "";
				}
			}

			public bool authenticated
			{
				get
				{
					return false;
				}
			}

			public void Authenticate(Action<bool> callback)
			{
				if (callback != null)
				{
					callback(false);
				}
			}
		}

		private sealed class Achievement : IAchievement
		{
			public string id { get; set; }

			public double percentCompleted { get; set; }

			// Never reported to the service, so never completed there.
			public bool completed
			{
				get
				{
					return false;
				}
			}

			public void ReportProgress(Action<bool> callback)
			{
				if (callback != null)
				{
					callback(false);
				}
			}
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string userName { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		bool authenticated { get; }

		void Authenticate(Action<bool> callback);
	}

	public interface IAchievement
	{
		string id { get; set; }

		double percentCompleted { get; set; }

		bool completed { get; }

		void ReportProgress(Action<bool> callback);
	}
}
