/*
 * Counts trigger overlaps, adding one on entry and removing one on exit, so a part reads as
 * grounded while at least one overlap remains.
 */
using UnityEngine;

public class CigarettePart : MonoBehaviour
{
    private int groundContacts;

    public bool IsTouchingGround()
    {
        return groundContacts > 0;
    }

    private void OnTriggerEnter(Collider other)
    {
        groundContacts++;
    }

    private void OnTriggerExit(Collider other)
    {
        groundContacts--;
    }
}
