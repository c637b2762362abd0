/// <summary>
/// Values spell the ratio digits, e.g. 16:9 is 169, so they must stay unique across entries; 0
/// stands for any ratio not listed.
/// </summary>
public enum AspectRatio {
	Aspect4by3 = 43,
	Aspect5by4 = 54,
	Aspect16by9 = 169,
	Aspect16by10 = 1610,
	Aspect3by2 = 32,
	/// <summary>
	/// Custom entries join the width and height digits, so 1024x600 becomes 1024600.
	/// </summary>
	AspectCustom1024x600 = 1024600,
	AspectCustom800x480 = 800480,
	AspectOthers = 0,
}

/// <summary>
/// Implicit values run 0 to 3 with Error first, the reverse of LogMode, where error is 3.
/// </summary>
public enum ConsoleLogLevel {
	Error,
	Warning,
	Info,
	DebugMessage,
}

namespace z4g0Lib.Tween {
public enum EasingLoopType {
	/// <summary>
	/// None is 0, so an unset loop type means no looping.
	/// </summary>
	None,
	Loop,
	PingPong,
}

public enum EasingType {
	Custom,
	CustomAnimationCurve,
	SplinePath,
	/// <summary>
	/// Linear has value 3, coming after the two custom modes and the spline path mode.
	/// </summary>
	Linear,
	InOutCubic,
	InOutQuintic,
	InQuintic,
	InQuartic,
	InCubic,
	InQuadratic,
	OutQuintic,
	OutQuartic,
	OutCubic,
	OutInCubic,
	OutInQuartic,
	BackInCubic,
	BackInQuartic,
	OutBackCubic,
	OutBackQuartic,
	OutElasticSmall,
	OutElasticBig,
	InElasticSmall,
	InElasticBig,
}
}

public enum InputType {
	Button,
	Axis,
	Progressive,
}

public enum JoyAxis {
	/// <summary>
	/// Each joystick gets ten axes in order, so a member's value is (joystick-1)*10+(axis-1), e.g.
	/// Joy2Axis3 is 12.
	/// </summary>
	Joy1Axis1,
	Joy1Axis2,
	Joy1Axis3,
	Joy1Axis4,
	Joy1Axis5,
	Joy1Axis6,
	Joy1Axis7,
	Joy1Axis8,
	Joy1Axis9,
	Joy1Axis10,
	Joy2Axis1,
	Joy2Axis2,
	Joy2Axis3,
	Joy2Axis4,
	Joy2Axis5,
	Joy2Axis6,
	Joy2Axis7,
	Joy2Axis8,
	Joy2Axis9,
	Joy2Axis10,
	Joy3Axis1,
	Joy3Axis2,
	Joy3Axis3,
	Joy3Axis4,
	Joy3Axis5,
	Joy3Axis6,
	Joy3Axis7,
	Joy3Axis8,
	Joy3Axis9,
	Joy3Axis10,
	Joy4Axis1,
	Joy4Axis2,
	Joy4Axis3,
	Joy4Axis4,
	Joy4Axis5,
	Joy4Axis6,
	Joy4Axis7,
	Joy4Axis8,
	Joy4Axis9,
	Joy4Axis10,
}

public enum LearnDevice {
	keyboard,
	controller,
}

public enum LearningPass {
	/// <summary>
	/// idle is 0, so it is the default state.
	/// </summary>
	idle,
	learnKey,
	learnControllerButton,
	learnAxis,
	learnProgressive,
	learningEnded,
	learningAborted,
}

public enum LogMode {
	info,
	debug,
	warning,
	error,
}

/// <summary>
/// Explicit values start at 1, so a default-initialized Platform (0) matches no member.
/// </summary>
public enum Platform {
	iPhone = 1,
	WebPlayer = 2,
	iPad = 3,
	iPhoneRetina = 4,
	Standalone = 5,
	Android = 6,
	FlashPlayer = 7,
	NaCl = 8,
	WinOnlive = 9,
	OsxAppStore = 10,
	Kongregate = 11,
	Facebook = 12,
}

public enum SyderPlatform {
	/// <summary>
	/// WinOnLive is 0, so a default-initialized value reads as WinOnLive rather than NotIdentified.
	/// </summary>
	WinOnLive,
	OsxAppStore,
	WebKongregate,
	WebFacebook,
	NotIdentified,
}
