/*
 * Runs NesGame with the static XNA Keyboard and TouchPanel State and a stored mapper 140 ROM. It
 * checks the pad strobe sequence and key values, and that a save made by Exit is loaded by the
 * next NesGame.
 */
using System.Linq;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using vneslightwp7;
using Xunit;

public class NesGameTests
{
	[Fact]
	public void PadReadsKeysAndTouch()
	{
		// These statics are shared by every test that reads input.
		Keyboard.State = new KeyboardState(Keys.X, Keys.Left);
		TouchPanel.State = new TouchCollection(new[] { new TouchLocation(TouchLocationState.Pressed) });
		var game = new NesGame(CoreTests.Store("pad.nes", CoreTests.Mapper140Rom()));
		game.Update();
		var mapper = game.nes.getMemoryMapper();
		// This read advances the pad index, so only the 1-then-0 strobe below makes the reads
		// start again at A.
		mapper.load(0x4016);
		mapper.write(0x4016, 1);
		// Writes to 0x4016 never reach cpuMem.
		Assert.Equal(0, game.nes.cpuMem[0x4016]);
		mapper.write(0x4016, 0);
		// X is mapped to A (index 0), the touch to Start (index 3) and Left to index 6, so those
		// three read 0x41 and the others read 0x40.
		Assert.Equal(new short[] { 0x41, 0x40, 0x40, 0x41, 0x40, 0x40, 0x41, 0x40 }, Enumerable.Range(0, 8).Select(i => mapper.load(0x4016)));
		game.nes.joy1.reset();
		Assert.Equal(0x40, game.nes.joy1.getKeyState(0));
	}
	
	[Fact]
	public void StateOutlivesExit()
	{
		var entry = CoreTests.Store("state140.nes", CoreTests.Mapper140Rom());
		var first = new NesGame(entry);
		first.nes.getMemoryMapper().write(0x6000, 0x35);
		first.Exit();
		// The saved graphics bank 5 overwrites the bank 0 that the new game's ROM load copied in.
		Assert.Equal(5, new NesGame(entry).nes.ppuMem[0]);
	}
}
