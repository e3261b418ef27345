/*
 * Checks for obstacles ahead of this object after a delay and tells each active one that it was
 * attacked. CheckColliders stores the distance, and Check111 reads it later. Invoke looks Check111
 * up by name, so renaming it silently stops the check.
 */
using UnityEngine;

public class AttackEffectTrigger : MonoBehaviour {

	
    float Distance = 0;
    bool IsChecking = false;


    public void CheckColliders(float distance,float delay = 0)
    {
        Distance = distance;
        Invoke("Check111", delay);

    }

    void Check111()
    {
        IsChecking = false;
        // The sphere's centre sits Distance along +x and its radius is also Distance. With
        // distance 2 it covers x offsets 0 to 4 from this object.
        Collider[] colliders = Physics.OverlapSphere(transform.position + new Vector3(Distance, 0, 0), Distance);
        for (int i = 0; i < colliders.Length; i++)
        {
            if (colliders[i].CompareTag("Item"))
            {

                var obstacle = colliders[i].transform.parent.GetComponent<ObstacleBase>();
                if (obstacle != null && obstacle.isActive)
                {
                    obstacle.ItemBeAttack();

                }


               
            }

        }


    }
}
