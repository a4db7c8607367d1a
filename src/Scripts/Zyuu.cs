/*
 * Destroys its own GameObject once OnAnimationFinish is invoked.
 */
using UnityEngine;
using UnityEngine.UI;
public class Zyuu : MonoBehaviour {

	void OnAnimationFinish()
    {
        Destroy(this.gameObject);
    }
}
