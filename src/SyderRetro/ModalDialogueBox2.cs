/*
 * Builds a two-choice modal with GUI3D. It has a scale-9 background bar, an upper-cased message
 * with a typing effect, and two option labels at a quarter and three quarters of screen width.
 * Each label carries a BoxCollider and a SyderButtonScript, and the first option starts selected.
 * Render queues are fixed so the texts draw after the background. Destroy removes the background
 * and the three texts.
 */
using System;
using z4g0Lib.GUI3D;
using UnityEngine;

namespace SyderRetro
{
    public class ModalDialogueBox2
    {
        protected GUI3DScale9 _backGround;
        public GUI3DTextPrefab msgText;
        public GUI3DTextPrefab opt1Text;
        public GUI3DTextPrefab opt2Text;
        public SyderButtonScript opt1Button;
        public SyderButtonScript opt2Button;
        public ModalDialogueBox2(string msg, string opt1, string opt2)
        {
			// Called first, because the lines below read GUI3DGadget.SCREEN3D and
			// CURRENT_GUI_LAYER.
			GUI3DGadget.InitializeScreen3D();
			// The border factor scales with the length of SCREEN3D.scaleFactor.
			_backGround = GUI3DGadget.CreateScale9( "Box_Background", ResourcesManager.Self.LoadGUITexture("emptybar"),
                                    										new Rect(10.0f, 10.0f, 44.0f, 44.0f),
                                                                            0.010f * GUI3DGadget.SCREEN3D.scaleFactor.magnitude, 
                                                                            new Vector3(0,0,0), Vector3.zero, Vector3.one,
                                            										null);
            _backGround.GameObject.transform.parent = GUI3DGadget.CURRENT_GUI_LAYER.transform;
            _backGround.GameObject.transform.localRotation = Quaternion.Euler(Vector3.zero);
            // The bar is one third of screen width wide and 60 tall. It starts at x 0 with y =
            // height/2 - 80, computed in integers first, so at 800 px tall y is 320.
            _backGround.Set2DRect(new Rect(0.0f, (float)(Screen.height / 2 - 80), Screen.width / 3.0f, 60.0f));
            
            msgText = GUI3DTextPrefab.CreateTextPrefab( "Title_text", "DefaultTextCenter",
                                                                    Vector3.zero, Vector3.zero, Vector3.one, null, msg.ToUpper());
            msgText.GameObject.transform.parent =  GUI3DGadget.CURRENT_GUI_LAYER.transform;
            msgText.GameObject.transform.localRotation = Quaternion.Euler(Vector3.zero);
            msgText.Set2DPosition(new Vector2(Screen.width / 2, Screen.height / 2 - 40));
            // With fov 60, size 7.5 gives a scale of 0.0125, larger than the options' 11, which
            // gives about 0.0085. A bigger size value means smaller text.
            msgText.GameObject.transform.localScale = SyderRetro.GUI3DCommonFactory.GetFontSize(7.5f);
            msgText.Initialize();

            msgText.GameObject.AddComponent<TextTypingFxScript>();
            
            opt1Text = GUI3DTextPrefab.CreateTextPrefab("Title_opt1", "DefaultTextCenter",
                                                                    Vector3.zero, Vector3.zero, Vector3.one, null, opt1);
            opt1Text.GameObject.transform.parent =  GUI3DGadget.CURRENT_GUI_LAYER.transform;
            opt1Text.GameObject.transform.localRotation = Quaternion.Euler(Vector3.zero);
            opt1Text.Set2DPosition(new Vector2(Screen.width / 4, Screen.height / 2 + 40));
            opt1Text.GameObject.transform.localScale = SyderRetro.GUI3DCommonFactory.GetFontSize(11);
            opt1Text.Initialize();
            // Gives the option label a collider so it can be hit-tested as a button.
            opt1Text.GameObject.AddComponent<BoxCollider>();
            
            opt2Text = GUI3DTextPrefab.CreateTextPrefab("Title_opt2", "DefaultTextCenter",
                                                                    Vector3.zero, Vector3.zero, Vector3.one, null, opt2);
            opt2Text.GameObject.transform.parent =  GUI3DGadget.CURRENT_GUI_LAYER.transform;
            opt2Text.GameObject.transform.localRotation = Quaternion.Euler(Vector3.zero);
            opt2Text.Set2DPosition(new Vector2(Screen.width / 4 * 3, Screen.height / 2 + 40));
            opt2Text.GameObject.transform.localScale = SyderRetro.GUI3DCommonFactory.GetFontSize(11);
            opt2Text.Initialize();
			opt2Text.GameObject.AddComponent<BoxCollider>();
			
			// A higher Unity render queue draws later, so queue 7001 puts the three texts over the
			// 7000 background.
			_backGround.GameObject.renderer.material.renderQueue = 7000;
			msgText.GameObject.renderer.material.renderQueue = _backGround.GameObject.renderer.material.renderQueue + 1;
			opt1Text.GameObject.renderer.material.renderQueue = _backGround.GameObject.renderer.material.renderQueue + 1;
			opt2Text.GameObject.renderer.material.renderQueue = _backGround.GameObject.renderer.material.renderQueue + 1;

			// The button scripts are attached after the colliders exist; only the first is marked
			// firstSelected.
			opt1Button = opt1Text.GameObject.AddComponent<SyderButtonScript>();
			opt2Button = opt2Text.GameObject.AddComponent<SyderButtonScript>();
			opt1Button.firstSelected = true;
		}
		
		public void Destroy()
		{
			// The SyderButtonScript components live on the option text objects, so they are not
			// destroyed separately.
			_backGround.Destroy();
			msgText.Destroy();
			opt1Text.Destroy();
			opt2Text.Destroy();
		}
	}
}
