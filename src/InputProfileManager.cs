using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Named input bindings read by id. A profile saved in EvilPlayerPrefs under its name, as
/// "Fire=X;Bomb=Z;", rebinds the keys of the defaults registered before it is loaded.
/// </summary>
public class InputProfileManager {

	protected static InputProfileManager _self;
	public static InputProfileManager Self {
		get {
			if (_self == null)
				_self = new InputProfileManager();
			return _self;
		}
	}

	protected Dictionary<string, InputEntry> _bindings = new Dictionary<string, InputEntry>();
	protected List<KeyCode> _deniedKeys = new List<KeyCode>();

	public void registerBinding(InputEntry entry) {
		_bindings[entry.id] = entry;
	}

	public void loadProfile(string profileName) {
		if (!EvilPlayerPrefs.HasKey(profileName))
			return;
		foreach (KeyValuePair<string, string> kv in SyderRetro.CommonUtils.GetKeyValueFromCSV(EvilPlayerPrefs.GetString(profileName))) {
			if (_bindings.ContainsKey(kv.Key))
				_bindings[kv.Key].key = (KeyCode)System.Enum.Parse(typeof(KeyCode), kv.Value);
		}
	}

	/// <summary>
	/// Keys that may not be taken by a rebinding.
	/// </summary>
	public void addDeniedKey(KeyCode key) {
		if (!_deniedKeys.Contains(key))
			_deniedKeys.Add(key);
	}

	/// <summary>
	/// -1, 0 or 1 from the axis keys; inverted axes give the opposite sign.
	/// </summary>
	public float getAxis(string id) {
		InputEntry entry;
		if (!_bindings.TryGetValue(id, out entry))
			return 0;
		float value = (Input.GetKey(entry.positiveKey) ? 1 : 0) - (Input.GetKey(entry.negativeKey) ? 1 : 0);
		return entry.invert ? -value : value;
	}

	public bool getButton(string id) {
		InputEntry entry;
		return _bindings.TryGetValue(id, out entry) && (Input.GetKey(entry.key) || Input.GetKey(entry.joystickButton));
	}

	public bool getButtonDown(string id) {
		InputEntry entry;
		return _bindings.TryGetValue(id, out entry) && (Input.GetKeyDown(entry.key) || Input.GetKeyDown(entry.joystickButton));
	}
}
