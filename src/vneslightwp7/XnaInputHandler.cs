/*
 * Gives the emulator controller state from XNA keyboard and touch input. Update polls eight fixed
 * keyboard keys and the touch panel, and stores the results in an array indexed by XNA key code.
 * getKeyState then reads that array through the pad-to-key table filled by mapKey. State changes
 * only when Update is called; the event handlers and update() do nothing.
 */
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Input;
using vneslight;

namespace vneslightwp7
{	
	public class XnaInputHandler:InputHandler
	{	
		public bool[] allKeysState;
		
		private int[] keyMapping;
		private int id;
		private NES nes;
		
		private TouchCollection touchState;
		private Keys[] keyboardKeys;
		private KeyboardState keyboardState;
		
		public XnaInputHandler(NES nes, int id)
		{
			this.nes = nes;
			this.id = id;
			// Indexed by XNA key code; the 0xff entries cover codes 0 to 254.
			allKeysState = new bool[0xff];
			keyMapping = new int[8];
			
			keyboardKeys = new Keys[] 
			{
				Keys.S,
				Keys.LeftControl,
				Keys.Left,
				Keys.Right,
				Keys.Up,
				Keys.Down,
				Keys.Z,
				Keys.X,
			};
		}
		
		public override short getKeyState(int padKey)
		{
			// Returns 0x41 when the mapped key is down and 0x40 otherwise; a pad key that was
			// never mapped reads entry 0.
			return (short)(allKeysState[keyMapping[padKey]] ? 0x41 : 0x40);
		}
		
		public override void mapKey(int padKey, int kbKeycode)
		{
			keyMapping[padKey] = kbKeycode;
		}
		
		private void UpdateKeyboard()
		{
			keyboardState = Keyboard.GetState();
						
			for (int i=0;i<keyboardKeys.Length;i++)
				allKeysState[(int)keyboardKeys[i]] = keyboardState.IsKeyDown(keyboardKeys[i]);
		}
		
		public void Update()
		{
			UpdateKeyboard();
			
			touchState = TouchPanel.GetState();
			
			foreach (TouchLocation location in touchState)
            {
				if (location.State == TouchLocationState.Pressed)
                {
                    // Any touch acts as the Enter key; a press and release in the same frame leaves
                    // the state of whichever came last.
                    allKeysState[(int)Keys.Enter] = true;
                }
                else
                    if (location.State == TouchLocationState.Released)
                {
                    allKeysState[(int)Keys.Enter] = false;
                }
            }
		}
		
		public override void keyPressed(object sender, System.Windows.Input.KeyEventArgs ke)
		{
		}
		
		public override void keyReleased(object sender, System.Windows.Input.KeyEventArgs ke)
		{
		}
		
		public override void reset()
		{
			// Replaces the array, so every key reads as up until the next Update sets it again.
			allKeysState = new bool[0xff];
		}
		
		public override void update()
		{
		}
		
		public void destroy()
		{
			nes = null;
		}
	}
}
