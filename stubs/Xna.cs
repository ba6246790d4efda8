// Stand-in for the phone's XNA input: Keyboard and TouchPanel return what the host last set in their State.
using System;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Input
{
	public enum Keys
	{
		Enter = 13, Left = 37, Up = 38, Right = 39, Down = 40, S = 83, X = 88, Z = 90, LeftControl = 162
	}
	
	public struct KeyboardState
	{
		private Keys[] held;
		
		public KeyboardState(params Keys[] held)
		{
			this.held = held;
		}
		
		public bool IsKeyDown(Keys key)
		{
			return held != null && Array.IndexOf(held, key) >= 0;
		}
	}
	
	public static class Keyboard
	{
		public static KeyboardState State;
		
		public static KeyboardState GetState()
		{
			return State;
		}
	}
}

namespace Microsoft.Xna.Framework.Input.Touch
{
	public enum TouchLocationState
	{
		Invalid, Moved, Pressed, Released
	}
	
	public struct TouchLocation
	{
		public TouchLocationState State;
		
		public TouchLocation(TouchLocationState state)
		{
			State = state;
		}
	}
	
	/// <summary>
	/// Unlike XNA, where TouchCollection is a struct, this is a List class, so every GetState
	/// caller shares the one instance.
	/// </summary>
	public class TouchCollection : List<TouchLocation>
	{
		public TouchCollection(TouchLocation[] touches) : base(touches)
		{
		}
	}
	
	public static class TouchPanel
	{
		public static TouchCollection State = new TouchCollection(new TouchLocation[0]);
		
		public static TouchCollection GetState()
		{
			return State;
		}
	}
}
