/*
 * At start, activates one randomly picked entry of Items and deactivates all the others.
 */
using UnityEngine;

public class HologramController : MonoBehaviour
{
	public GameObject[] Items;

	private void Start()
	{
		int activeIndex = Random.Range(0, Items.Length);
		for (int i = 0; i < Items.Length; i++)
		{
			Items[i].SetActive(i == activeIndex);
		}
	}
}
