using Microsoft.Xna.Framework.Input;
using vneslight;
using vneslightmangopublic1.Gui;

namespace vneslightwp7
{
	// The phone's XNA host creates one for the chosen game and calls it each frame.
	public class NesGame
	{
		public NES nes;
		
		private NesEntry game;
		private XnaInputHandler input;
		private SaveStateHandler saveStates = new SaveStateHandler();
		
		public NesGame(NesEntry game)
		{
			this.game = game;
			nes = new NES();
			input = new XnaInputHandler(nes, 0);
			// A, B, Select, Start (a touch), Up, Down, Left, Right
			int[] keys = { (int)Keys.X, (int)Keys.Z, (int)Keys.LeftControl, (int)Keys.Enter, (int)Keys.Up, (int)Keys.Down, (int)Keys.Left, (int)Keys.Right };
			for (int i = 0; i < keys.Length; i++)
				input.mapKey(i, keys[i]);
			nes.joy1 = input;
			nes.loadRom(game.FullPath);
			ByteBuffer state = saveStates.Load(game);
			if (state != null)
				nes.stateLoad(state);
		}
		
		public void Update()
		{
			input.Update();
		}
		
		public void Exit()
		{
			saveStates.Save(game, nes.stateSave());
			input.destroy();
		}
	}
}
