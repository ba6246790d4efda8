/*
 * Declares the pad interface the core reads: a state per pad key index, keyboard mapping, key
 * event callbacks, reset and a per-frame update.
 */
namespace vneslight
{
	public abstract class InputHandler
	{
		public abstract short getKeyState(int padKey);
		public abstract void mapKey(int padKey, int kbKeycode);
		public abstract void keyPressed(object sender, System.Windows.Input.KeyEventArgs ke);
		public abstract void keyReleased(object sender, System.Windows.Input.KeyEventArgs ke);
		public abstract void reset();
		public abstract void update();
	}
}
