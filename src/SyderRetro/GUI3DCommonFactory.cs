/*
 * Static helpers that build GUI3D text prefabs and a scale-9 background frame with common setup.
 * GetFontSize turns a nominal size into a local scale that depends on the main camera's field of
 * view. TextBase parents the text to CURRENT_GUI_LAYER, clears rotation, then positions, scales,
 * calls Initialize and adds borders in that order. Title and BottomCenterText skip reparenting,
 * upper-case the message and add a typing effect. The 2D variants place text in viewport units on
 * the GUI layer.
 */
using System;
using z4g0Lib.GUI3D;
using UnityEngine;

namespace SyderRetro
{
    public class GUI3DCommonFactory
    {
        /// <summary>
        /// Shared divisor for every scale GetFontSize returns; changing it rescales all text made
        /// here.
        /// </summary>
        public static float FONTFACTOR = 10.0f;

        public static Vector3 GetFontSize(float size)
		{
            // The scale falls as size grows. With fov 60, size 6 gives 1 / 10 / 6.4 = 0.015625 per
            // axis, and size 12 gives about 0.0078. Camera.main must exist.
            return Vector3.one / FONTFACTOR / ((size * 64.0f) / Camera.main.fov);
        }

        public static GUI3DTextPrefab TextMiddleRight(float x, float y, float size, string msg)
        {
            return TextBase(x, y, size, msg, "DefaultTextCenterRight");
        }

        public static GUI3DTextPrefab TextMiddleLeft(float x, float y, float size, string msg)
        {
            return TextBase(x, y, size, msg, "DefaultTextCenterLeft");       
        }
		
		public static GUI3DTextPrefab TextCenter(float x, float y, float size, string msg)
        {
            return TextBase(x, y, size, msg, "DefaultTextCenter");       
        }

        public static GUI3DTextPrefab TextBase(float x, float y, float size, string msg, string prefabName)
        {
            GUI3DTextPrefab tp = GUI3DTextPrefab.CreateTextPrefab(  "Default_text", prefabName,
                                                                    Vector3.zero, Vector3.zero, Vector3.one, null, msg);
            tp.GameObject.transform.parent = GUI3DGadget.CURRENT_GUI_LAYER.transform;
            tp.GameObject.transform.localRotation = Quaternion.Euler(Vector3.zero);
            tp.Set2DPosition(new Vector2(x, y));
            // Scale is applied after Set2DPosition and before Initialize, with MakeBorders last.
            tp.GameObject.transform.localScale = GetFontSize(size);
            tp.Initialize();
            tp.MakeBorders();
            return tp;
        }

        public static GUI3DTextPrefab Title(string msg)
        {
            return Title(msg, 0.0f);
        }

        public static GUI3DTextPrefab Title(string msg, float yOffset)
        {
            GUI3DTextPrefab tp = GUI3DTextPrefab.CreateTextPrefab(  "Title_text", "DefaultTextCenter",
                                                                    Vector3.zero, Vector3.zero, Vector3.one, null, msg.ToUpper());
            // Centred on x; y is one twentieth of screen height minus yOffset. At 800 px tall with
            // yOffset 10, y is 30. msg must not be null because ToUpper is called on it.
            tp.Set2DPosition(new Vector2(Screen.width / 2, Screen.height / 20.0f - yOffset));
            tp.GameObject.transform.localScale = GetFontSize(6);
            tp.Initialize();
            tp.GameObject.AddComponent<TextTypingFxScript>();
            tp.MakeBorders();
            return tp;
        }
        public static GUI3DTextPrefab BottomCenterText(string msg)
        {
            GUI3DTextPrefab tp = GUI3DTextPrefab.CreateTextPrefab("Title_text", "DefaultTextCenter",
                                                                    Vector3.zero, Vector3.zero, Vector3.one, null, msg.ToUpper());
            // Uses y = Screen.height - 70, the other end of the axis from Title's Screen.height /
            // 20.
            tp.Set2DPosition(new Vector2(Screen.width / 2, Screen.height -70));
            tp.GameObject.transform.localScale = GetFontSize(6);
            tp.Initialize();
            tp.GameObject.AddComponent<TextTypingFxScript>();
            tp.MakeBorders();
            return tp;
        }

        public static IGUIScale9 BackGroundFrame(Rect rect, GUI3DGadget parent)
        {
            // Rect(4, 4, 9, 9) is the scale-9 border rect passed with the texture; the border
            // factor comes from SCREEN3D.
            GUI3DScale9GL frame = GUI3DGadget.CreateScale9GL( "S9_Background", ResourcesManager.Self.LoadGUITexture("bgframe"),
                                                        new Rect(4.0f, 4.0f, 9.0f, 9.0f), GUI3DGadget.SCREEN3D.scale9BorderFactor,
                                                        new Vector3(0.0f, 0.0f, 0.0f), Vector3.zero, Vector3.one, parent);
            frame.GameObject.transform.localPosition = Vector3.zero;
            frame.GameObject.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
            // The 2D rect gets a third of the requested width and height: a 300x150 rect becomes
            // 100x50 at the same x, y.
            frame.Set2DRect(new Rect(rect.x, rect.y, rect.width / 3.0f, rect.height / 3.0f));
            
            frame.Scale = frame.Scale;
            // Lowering the render queue by 10 makes the frame draw before materials still at the
            // original queue, so it stays behind them.
            frame.GameObject.renderer.material.renderQueue -= 10;
            return frame;
        }
        public static GUI3DTextPrefab2D TextCenter2D(float x, float y, float size, string msg)
        {
            return TextBase2D(x, y, size, msg, "DefaultTextCenter2D");
        }

        public static GUI3DTextPrefab2D TextMiddleRight2D(float x, float y, float size, string msg)
        {
            return TextBase2D(x, y, size, msg, "DefaultTextCenterRight2D");
        }

        public static GUI3DTextPrefab2D TextBase2D(float x, float y, float size, string msg, string prefabName)
        {
            GUI3DTextPrefab2D tp = GUI3DTextPrefab2D.CreateTextPrefab(  "Default_text", prefabName,
                                                                        Vector3.zero, Vector3.zero, Vector3.one, null, msg);
            tp.GameObject.name = "GUITextContainer";
            tp.GameObject.transform.localRotation = Quaternion.Euler(Vector3.zero);
            // Converts pixels to viewport units with y flipped. On a 1280x800 camera, x 640 and y
            // 200 map to (0.5, 0.75).
            tp.GameObject.transform.position = new Vector3(x / Camera.main.pixelWidth,
                                                            1.0f - (y / Camera.main.pixelHeight), 0.0f);
            tp.GameObject.transform.localScale = Vector3.one;
            tp.GameObject.layer = LayerMask.NameToLayer("GUI");
            tp.Initialize();
            return tp;
        }
    }
}
