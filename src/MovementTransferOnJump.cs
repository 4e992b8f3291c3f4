/*
 * Declares a serializable enum of four named options, from None to PermaLocked.
 */
using System;
using UnityEngine;

[Serializable]
public enum MovementTransferOnJump
{
	None,
	InitTransfer,
	PermaTransfer,
	PermaLocked
}
