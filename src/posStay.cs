/*
 * Plain data component holding a port number plus goods and on-boat flags.
 */
using UnityEngine;

public class posStay : MonoBehaviour {
	public int port;
	public bool hadGoods;
	public bool onBoat;
}
