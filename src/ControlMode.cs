using UnityEngine;

/// <summary>
/// Specifies the control mode of the touch controller.
/// </summary>
public enum ControlMode 
{
	/// <summary>
	/// Numbering starts at 1, so a default (zero) value matches neither mode.
	/// </summary>
	simple = 1,		//Simple control mode, using two sticks to move and aim.

	touch = 2,		//Touch Control Mode, using touch input to find and anlge the movement direction and using attack buttons. Great for iOS and Android.
}
