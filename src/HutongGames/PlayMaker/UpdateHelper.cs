/*
 * Offers a static SetDirty entry point for an Fsm that does nothing.
 */
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public class UpdateHelper
	{
		public static void SetDirty(Fsm fsm)
		{
		}
	}
}
