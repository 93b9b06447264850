/*
 * Short alias returning the current translation of a phrase through Locale.Get.
 */
using UnityEngine;

public class L {
	public static string G(string p) {
        return Locale.Get(p, false);
	}
}
