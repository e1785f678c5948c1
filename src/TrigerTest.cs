/*
 * While a Player-tagged 2D collider stays in this trigger, its first child is scaled up as it
 * nears horizontally; on exit the child gets back the base scale parsed from the collider object's
 * name.
 */
using UnityEngine;

public class TrigerTest : MonoBehaviour
{
    public void OnTriggerEnter2D(Collider2D collider) {
    }

    public void OnTriggerStay2D(Collider2D collider)
    {
        if (collider.gameObject.tag == "Player")
        {
            float rate =	Mathf.Abs( collider.gameObject.transform.position.x - transform.position.x)/800;
            // For example, 400 units apart gives 0.5, then 0.6, clamped up to 1; at zero distance
            // it is 1.2.
            rate = 1.2f * (1 - rate);
            rate = Mathf.Clamp(rate, 1, 1.2f);
			if (collider.transform.childCount <= 0) {
				Debug.LogError (" collider.gameObject name 子节点为0 " + collider.gameObject.name);
				return;
			}
			float tmpScale = float.Parse( collider.gameObject.name);
            collider.transform.GetChild(0).localScale =  new Vector3(tmpScale, tmpScale, tmpScale) * rate;
        }

    }
    public void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.gameObject.tag == "Player" && collider.transform.childCount > 0)
        {
            float tmpScale = float.Parse(collider.gameObject.name );
			collider.transform.GetChild(0).localScale =  new Vector3(tmpScale, tmpScale, tmpScale);

        }
    }
}
