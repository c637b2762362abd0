/*
 * Keeps a table of named retro graphics styles and applies the selected one to whatever camera is
 * currently Camera.main. The constructor publishes the instance in Self, fills the table, selects
 * START_GFXSTYLE and hands itself to ApplicationManager.Run. Choose and ChooseNext only switch the
 * selected style and clear the remembered camera. The next Update then treats Camera.main as new
 * and calls SetCamera, so style changes and camera changes share one path.
 */
using UnityEngine;
using System.Collections.Generic;
using z4g0Lib.Processes;
using z4g0Lib.Senders;

namespace SyderRetro
{
	public class CameraManager : IProcess
	{
		#region CameraManager Constructor/Destructor/Initializze
		public CameraManager()
		{
			Self=this;
			Initialize();
			ApplicationManager.Run( this );
		}
		#endregion

		#region CameraManager Attributes
		
		public static CameraManager Self;
		/// <summary>
		/// Must name a key added in Initialize: Choose ignores unknown keys, and Update and
		/// selectedName read the selected style without a null check.
		/// </summary>
		public static string START_GFXSTYLE = "MODERN";
		
		protected GFXStyle _choosenGFX;
		protected Camera _lastCamera;
		protected Dictionary<string,GFXStyle> _gfxStyles = new Dictionary<string, GFXStyle>();
		
		#endregion
		
		
		#region IProcess Interface
		public bool ignorePause { get { return true; } }
		

		#region CameraManager Implement/Extend IProcess
		public string selectedName{get{return _choosenGFX.name;}}
		
		public void Initialize() {
			// Arguments are ramp file, mono-ramp file, mono-ramp weight, target resolution and
			// luminosity. MODERN's zero resolution means SetCamera adds no reduction effect. The
			// Hercules and CGA entries load only a mono ramp and set its weight to 1.
			AddGFXStyle("MODERN",new GFXStyle("default_24bit",string.Empty,.0f,Vector3.zero,.0f));
			AddGFXStyle("Hipster",new GFXStyle("hipster",string.Empty,.0f,new Vector2(640,480),.25f));
			AddGFXStyle("Gray2bit",new GFXStyle("Grayscale_2bit_palette_color_test_chart",string.Empty,.0f,new Vector2(640,480),.25f));
			AddGFXStyle("Gray4bit",new GFXStyle("Grayscale_4bit_palette_color_test_chart",string.Empty,.0f,new Vector2(640,480),.0f));
			AddGFXStyle("Gray8bit",new GFXStyle("Grayscale_8bit_palette_color_test_chart",string.Empty,.0f,new Vector2(640,480),.0f));
			AddGFXStyle("apple II",new GFXStyle("AppleII_palette_color_test_chart (15)",string.Empty,.0f,new Vector2(280,192),.1f));
			AddGFXStyle("vic20",new GFXStyle("CommodoreVIC20_palette_color_test_chart (16)",string.Empty,.0f,new Vector2(176,184),.1f));
			AddGFXStyle("c64",new GFXStyle("Commodore64_palette_color_test_chart (16)",string.Empty,.0f,new Vector2(320,200),.2f));
			AddGFXStyle("plus4",new GFXStyle("CommodorePlus4_palette_color_test_chart (121)",string.Empty,.0f,new Vector2(320,200),.2f));
			AddGFXStyle("amiga ham",new GFXStyle("RGB_12bits_palette_color_test_chart (4096)",string.Empty,.0f,new Vector2(640,480),.05f));
			AddGFXStyle("zx spectrum",new GFXStyle("ZXSpectrum_palette_color_test_chart",string.Empty,.0f,new Vector2(256,192),.1f));
			AddGFXStyle("msx2",new GFXStyle("MSX2_Screen8_palette_color_test_chart",string.Empty,.0f,new Vector2(256,212),.0f));
			AddGFXStyle("hercules 1",new GFXStyle(string.Empty,"Hercules_p1",1.0f,new Vector2(720,350),.1f));
			AddGFXStyle("hercules 2",new GFXStyle(string.Empty,"Hercules_p2",1.0f,new Vector2(720,350),.1f));
			AddGFXStyle("cga pal.1",new GFXStyle(string.Empty,"CGA_p1",1.0f,new Vector2(320,200),.1f));
			AddGFXStyle("cga pal.2",new GFXStyle(string.Empty,"CGA_p2",1.0f,new Vector2(320,200),.1f));
			AddGFXStyle("cga pal.3",new GFXStyle(string.Empty,"CGA_p3",1.0f,new Vector2(320,200),.1f));
			AddGFXStyle("ega",new GFXStyle("EGA_palette_color_test_chart",string.Empty,.0f,new Vector2(640,350),.15f));
			AddGFXStyle("vga320",new GFXStyle("MSX2-VGA_Screen8_palette_color_test_chart (256)",string.Empty,.0f,new Vector2(320,200),.0f));
			AddGFXStyle("vga640",new GFXStyle("MSX2-VGA_Screen8_palette_color_test_chart (256)",string.Empty,.0f,new Vector2(640,480),.0f));
			
			Choose(START_GFXSTYLE);
		}
		
		/// <summary>
		/// A repeated name replaces the earlier style, and the style takes the key as its name,
		/// which selectedName returns.
		/// </summary>
		protected void AddGFXStyle(string name,GFXStyle style){
			_gfxStyles[name]=style;
			style.name=name;
		}
		
		public void Update() {
			if( Camera.main == null )
				return;

			// Comparing with the remembered camera makes SetCamera run once per camera change, not
			// every frame.
			if( Camera.main != _lastCamera ) {
				_lastCamera = Camera.main;
				_choosenGFX.SetCamera( _lastCamera );
			}
		}
		
		public void Destroy() {
			
		}
		
		#endregion
		
		#endregion
		/// <summary>
		/// Walks the keys in the dictionary's enumeration order, notes the selected style's key and
		/// chooses the key after it. If the selected style is enumerated last, choice is still set
		/// after the loop and the selection wraps to START_GFXSTYLE.
		/// </summary>
		public void ChooseNext()
		{
			string choice=string.Empty;
			foreach(string key in _gfxStyles.Keys)
			{
				GFXStyle gfx=_gfxStyles[key];
				if(_choosenGFX==gfx)
					choice=key;
				else if(choice!=string.Empty)
				{
					Choose(key);
					choice=string.Empty;
					break;
				}
			}
			if(choice!=string.Empty)
				Choose(START_GFXSTYLE);
		}
		
		public void Choose(string key){
			if(!_gfxStyles.ContainsKey(key))
				return;
			// Forces the next Update to apply the new style even when Camera.main has not changed.
			_lastCamera=null;
			_choosenGFX=_gfxStyles[key];
			if(key=="MODERN")
				GameOptions.Self.retroFiltersOn=false;
			else
				GameOptions.Self.retroFiltersOn=true;	
		}
		

	}
}
