/*
 * Declares the contracts for loaders, serializable 2D elements, logic and view templates, and
 * movers; the texture, data and user-data loaders also extend the IService contract.
 */
using UnityEngine;

/// <summary>
/// Loader contracts registered as services; the generic Load returns data of the caller's chosen
/// type.
/// </summary>
public interface IDataLoader : z4g0Lib.Services.IService {
	T Load<T>(string filePath);
}

public interface ISerializableElement {
	string Serialize();
	void UnSerialize(string str);
}

/// <summary>
/// Every 2D element inherits the string Serialize and UnSerialize pair.
/// </summary>
public interface IElement2D : ISerializableElement {
	void Update();
	void Draw();
	void AddChild(IElement2D element);
	void RemoveChild(IElement2D element);
	void Destroy();
	void UpdateMatrix();
	IElement2D Parent { get; set; }
	Matrix4x4 WorldMatrix { get; set; }
}

public interface ILogicTemplate {
	void InitializeLogic(LogicItem item);
	void CheckAll();
}

public interface IMover {
	Vector2 SpeedVector { get; }
	void ExtraForce(Vector3 extraForce);
}

public interface ITextureLoader : z4g0Lib.Services.IService {
	Texture Load(string filePath);
}

public interface IUserDataLoader : z4g0Lib.Services.IService {
	T Load<T>(string varName);
	/// <summary>
	/// Save and Load share a varName key, and the caller chooses the type.
	/// </summary>
	void Save<T>(string varName, T obj);
}

public interface IViewTemplate {
	void InitializeView(ViewItem item);
	void Update();
	void CheckAll();
	void ResolveAll();
}
