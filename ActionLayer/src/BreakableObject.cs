using UnityEngine;
using System.Collections;

/// <summary>
/// On a ball hit or an allowed click, swaps the board for fragments, then destroys it.
/// </summary>
public class BreakableObject : MonoBehaviour
{
    public Transform fragments;//The fragments Prefab
    public float waitForRemoveCollider = 1;//time until the fragments colliders are removed, so you can pass the fragments
    public float waitForRemoveRigid = 10;//time until the fragments rigids are removed
    public float waitForDestroy = 2;//time until the fragments gameobject is destroyed
    public GameObject breakParticles;//smoke particles prefab
    public bool mouseClickDestroy;//is it breakable by mouse click
    public float explosiveForce = 350;
    public float durability = 5;//you can multiply durability with ballVelocity to decrease the durability
    public float framentsDrag = 10;
    public float xFactor = 1;//it affects force directionally
    public float yFactor = 1;//it affects force directionally
    public float zFactor = 1;//it affects force directionally

    /// <summary>
    /// Assigned in breakObject; the removal coroutines read it, so they must start after it.
    /// </summary>
    private Transform fragmentd;//the instantiated fragments gameobject
    private bool broken;
    public CapsUnityLuaBehav luaComp;
    //broken if ball hits it
    public void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.CompareTag("Ball"))
        {
            // Break before the Lua call; luaComp must be assigned or the call throws.
            triggerBreak();
            luaComp.CallLuaFunc("OnBallHitBoard");
        }
    }

    //broken if you click it
    public void OnMouseDown()
    {
        if (mouseClickDestroy)
        {
            triggerBreak();
        }
    }

    public void triggerBreak()
    {
        // Removing the collider stops more trigger hits; a second call throws, as the "object"
        // child is gone.
        Destroy(transform.Find("object").gameObject);
        Destroy(transform.GetComponent<Collider>());
        Destroy(transform.GetComponent<Rigidbody>());
        StartCoroutine(breakObject());
    }


    public IEnumerator breakObject()
    {
        //if broken don't break
        if (!broken)
        {
            // Sound is optional.
            if (GetComponent<AudioSource>() != null)
            {
                GetComponent<AudioSource>().Play();
            }
            // Set before any yield so a repeat call does nothing.
            broken = true;
            if (breakParticles != null)
            {
                breakParticles.SetActive(true);
            }


            // Fragments copy this object's scale so they match its size.
            fragmentd = Instantiate(fragments, transform.position, transform.rotation);
            fragmentd.localScale = transform.localScale;

            Transform frags = fragmentd.Find("fragments");

            foreach (Transform tr in frags)
            {
                tr.GetComponent<Rigidbody>().drag = framentsDrag;
                // Z force is 0 to explosiveForce only, pushing fragments one way along local z.
                tr.GetComponent<Rigidbody>().AddForce(xFactor * Random.Range(-explosiveForce, explosiveForce), yFactor * Random.Range(-explosiveForce, explosiveForce), zFactor * Random.Range(0, explosiveForce));
                tr.GetComponent<Rigidbody>().AddTorque(xFactor * Random.Range(-explosiveForce, explosiveForce), yFactor * Random.Range(-explosiveForce, explosiveForce), zFactor * Random.Range(0, explosiveForce));
            }

            if (transform.Find("particles") != null)
            {
                transform.Find("particles").GetComponent<ParticleEmitter>().emit = false;
            }

            StartCoroutine(removeColliders());
            StartCoroutine(removeRigids());

            // Positive waitForDestroy destroys the fragments and this object; zero or less keeps
            // the fragments and waits one second.
            if (waitForDestroy > 0)
            {
                foreach (Transform tr in transform)
                {
                    // Break particles stay active so they can play out.
                    if (tr.gameObject != breakParticles)
                    {
                        tr.gameObject.SetActive(false);
                    }
                }

                yield return new WaitForSeconds(waitForDestroy);

                Destroy(fragmentd.gameObject);
                Destroy(transform.gameObject);
            }
            else if (waitForDestroy <= 0)
            {
                foreach (Transform tr in transform)
                {
                    if (tr.gameObject != breakParticles)
                    {
                        tr.gameObject.SetActive(false);
                    }
                }
                yield return new WaitForSeconds(1.0f);

                Destroy(transform.gameObject);
            }
        }
    }



    //removes the rigids after waitForRemoveRigid
    public IEnumerator removeRigids()
    {
        // Skipped when equal to waitForDestroy, as the fragments are destroyed then.
        if (waitForRemoveRigid > 0 && waitForRemoveRigid != waitForDestroy)
        {
            yield return new WaitForSeconds(waitForRemoveRigid);

            Transform frags = fragmentd.Find("fragments");

            foreach (Transform tr in frags)
            {
                tr.GetComponent<Rigidbody>().isKinematic = true;
            }
        }
    }
    //remove the colliders after waitForRemoveCollider
    public IEnumerator removeColliders() {
        // Zero or less keeps the fragment colliders.
        if (waitForRemoveCollider > 0) { 

            yield return new WaitForSeconds(waitForRemoveCollider);

			Transform frags = fragmentd.Find ("fragments");

			foreach (Transform tr in frags) {
				tr.GetComponent<Collider> ().enabled = false;
			}
		}
	}
}
