using System;
using System.IO;
using System.Linq;
using SyderRetro;
using UnityEngine;
using Xunit;
using z4g0Lib.Accessibiliy;
using z4g0Lib.GUI3D;

public class Gui3DTests
{
	class Clicks : MonoBehaviour
	{
		public int count;

		void OnMouseUpAsButton()
		{
			count++;
		}
	}

	[Fact]
	public void ModalShowsItsChoicesMovesTheSelectionByKeyboardAndGoes()
	{
		New();
		Camera camera = new GameObject("Camera").AddComponent<Camera>();
		AccessibilityManager.Self.Clear();
		ModalDialogueBox2 modal = new ModalDialogueBox2("Sure to quit?", "Yes", "No");
		Clicks no = modal.opt2Text.GameObject.AddComponent<Clicks>();
		Steps(60);
		int w = Screen.width, h = Screen.height;
		At(camera, modal.msgText, w / 2, h / 2 - 40, "SURE TO QUIT?");
		At(camera, modal.opt1Text, w / 4, h / 2 + 40, "Yes");
		At(camera, modal.opt2Text, w / 4 * 3, h / 2 + 40, "No");
		Assert.Same(modal.opt1Button, AccessibilityManager.Self.Selected);
		Press(KeyCode.RightArrow);
		Assert.Same(modal.opt2Button, AccessibilityManager.Self.Selected);
		Assert.Equal(Color.white, modal.opt1Text.GameObject.renderer.material.color);
		Press(KeyCode.Return);
		Assert.Equal(1, no.count);
		modal.Destroy();
		Engine.Step();
		foreach (string name in new[] { "Box_Background", "Title_text", "Title_opt1", "Title_opt2" })
			Assert.Null(GameObject.Find(name));
	}

	[Fact]
	public void CameraBuildsAHiddenMotionPlaneAndItsGuiPassDrawsTheLiveFrames()
	{
		New();
		GameObject go = new GameObject("Camera");
		go.AddComponent<Camera>();
		go.AddComponent<CameraMotionFxScript>();
		go.AddComponent<CameraGUIScript>();
		Engine.Step();
		GameObject plane = GameObject.Find("MotionPlane");
		Assert.False(plane.renderer.enabled);
		Assert.Null(plane.collider);
		Assert.Same(GUI3DGadget.CURRENT_GUI_LAYER.transform, plane.transform.parent);
		GUI3DScale9GL gone = (GUI3DScale9GL)GUI3DCommonFactory.BackGroundFrame(new Rect(0, 0, 90, 90), null);
		GUI3DCommonFactory.BackGroundFrame(new Rect(200, 0, 90, 90), null);
		Engine.Step();
		Assert.Equal(2 * 9 * 4, GL.vertices.Count);
		gone.Destroy();
		Engine.Step();
		Engine.Step();
		Assert.Equal(9 * 4, GL.vertices.Count);
		Assert.True(GL.vertices.All(v => v.x >= 200));
	}

	[Fact]
	public void FactoryPutsTitlesTextsAndFramesWhereTheirArgumentsSay()
	{
		New();
		GameObject go = new GameObject("Camera");
		Camera camera = go.AddComponent<Camera>();
		go.AddComponent<CameraGUIScript>();
		GUI3DTextPrefab title = GUI3DCommonFactory.Title("Options", 10);
		GUI3DTextPrefab back = GUI3DCommonFactory.TextCenter(300, 200, 16, "Back");
		GUI3DCommonFactory.BackGroundFrame(new Rect(100, 50, 300, 90), null);
		Steps(9);
		Assert.Equal("OPTI", title.GameObject.GetComponent<TextMesh>().text);
		Steps(60);
		At(camera, title, Screen.width / 2, Screen.height / 20f - 10, "OPTIONS");
		At(camera, back, 300, 200, "Back");
		Scene.Near(GUI3DCommonFactory.GetFontSize(16), back.GameObject.transform.localScale);
		// Each text has its outline of four copies, typed along with it.
		Assert.Equal(5, title.GameObject.GetComponentsInChildren<TextMesh>().Count(m => m.text == "OPTIONS"));
		Assert.Equal(5, back.GameObject.GetComponentsInChildren<TextMesh>().Count(m => m.text == "Back"));
		// The frame's size is the rect's over 3; its borders stay 4 px, as in the texture.
		Assert.Equal(new float[] { 100, 104, 196, 200 }, GL.vertices.Select(v => v.x).Distinct().OrderBy(x => x));
		Assert.Equal(new float[] { 50, 54, 76, 80 }, GL.vertices.Select(v => v.y).Distinct().OrderBy(y => y));
	}

	// A new scene that loads the repository's Assets.
	static void New()
	{
		Scene.New();
		string repo = AppContext.BaseDirectory;
		while (!Directory.Exists(Path.Combine(repo, "Assets")))
			repo = Path.GetDirectoryName(repo.TrimEnd(Path.DirectorySeparatorChar));
		Application.dataPath = Path.Combine(repo, "Assets");
	}

	static void At(Camera camera, GUI3DTextPrefab text, float x, float y, string shown)
	{
		Vector3 p = camera.WorldToScreenPoint(text.GameObject.transform.position);
		Assert.Equal(x, p.x, 0.01);
		Assert.Equal(Screen.height - y, p.y, 0.01);
		Assert.Equal(shown, text.GameObject.GetComponent<TextMesh>().text);
	}

	static void Steps(int n)
	{
		for (int i = 0; i < n; i++)
			Engine.Step();
	}

	static void Press(KeyCode key)
	{
		Input.SetKey(key, true);
		Engine.Step();
		Input.SetKey(key, false);
		Engine.Step();
	}
}
