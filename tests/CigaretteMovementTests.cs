/*
 * xUnit makes a new instance for each fact, so each fact gets a fresh cigarette. The constructor
 * then sets full forward tilt and time 1 in the shared statics. Facts ground parts with
 * OnTriggerEnter, step the cigarette through SendMessage and check the totals that the stub
 * Rigidbody sums.
 */
using UnityEngine;
using Xunit;

public class CigaretteMovementTests
{
    private readonly CigaretteMovement cigarette = Program.CreateCigarette();

    public CigaretteMovementTests()
    {
        Input.vertical = 1;
        Time.time = 1;
    }

    private Rigidbody Body => cigarette.GetComponent<Rigidbody>();

    private static void Land(CigarettePart part)
    {
        part.SendMessage("OnTriggerEnter", new Collider());
    }

    [Fact]
    public void TiltRollsOnGroundAndPushesLessInAir()
    {
        cigarette.SendMessage("FixedUpdate");
        Assert.Equal(Vector3.UnitZ * 5, Body.force);
        Land(cigarette.leftPart);
        Land(cigarette.rightPart);
        cigarette.SendMessage("FixedUpdate");
        cigarette.SendMessage("FixedUpdate");
        // The 45 includes the 5 from the airborne step, so the two grounded steps are expected to
        // add 40 between them.
        Assert.Equal(Vector3.UnitZ * 45, Body.force);
        Assert.Equal(1, cigarette.rollEvent.invocations);
    }

    [Fact]
    public void TiltTwistsAboutTheGroundedEnd()
    {
        Land(cigarette.leftPart);
        cigarette.SendMessage("FixedUpdate");
        Assert.Equal(Vector3.UnitZ, Body.torque);
        Land(cigarette.rightPart);
        cigarette.leftPart.SendMessage("OnTriggerExit", new Collider());
        cigarette.SendMessage("FixedUpdate");
        cigarette.SendMessage("FixedUpdate");
        Assert.Equal(-Vector3.UnitZ, Body.torque);
    }

    [Fact]
    public void KeyHopsTheGroundedEndOnce()
    {
        Land(cigarette.leftPart);
        Input.keysDown = [KeyCode.A, KeyCode.D];
        cigarette.SendMessage("Update");
        // Under the stub, an upward unit push at the left part's (1,0,0) gives torque
        // cross((1,0,0),(0,1,0)) = (0,0,1).
        Assert.Equal(Vector3.UnitY, Body.force);
        Assert.Equal(Vector3.UnitZ, Body.torque);
        Assert.Equal(1, cigarette.jumpEvent.invocations);
    }
}
