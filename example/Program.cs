/*
 * Builds a CigaretteMovement the way a scene would, with a Rigidbody in its component list and two
 * parts at x = 1 and x = -1, and sends it Start. Main then grounds the left part, sets a full
 * vertical axis, holds the A key, and runs one FixedUpdate and one Update. It then prints the
 * force, torque and event counts gathered.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

// Plays the engine's part: builds the cigarette as its scene would and sends it the engine's messages.
public static class Program
{
    public static CigaretteMovement CreateCigarette()
    {
        CigaretteMovement cigarette = new CigaretteMovement();
        // GetComponent finds the body only by searching this list.
        cigarette.components.Add(new Rigidbody());
        cigarette.leftPart = new CigarettePart();
        cigarette.leftPart.transform.position = new Vector3(1, 0, 0);
        cigarette.rightPart = new CigarettePart();
        cigarette.rightPart.transform.position = new Vector3(-1, 0, 0);
        cigarette.jumpEvent = new UnityEvent();
        cigarette.rollEvent = new UnityEvent();
        cigarette.SendMessage("Start");
        return cigarette;
    }

    public static void Main()
    {
        CigaretteMovement cigarette = CreateCigarette();
        cigarette.leftPart.SendMessage("OnTriggerEnter", new Collider());
        Input.vertical = 1;
        Input.keysDown.Add(KeyCode.A);
        Time.time = 1;
        cigarette.SendMessage("FixedUpdate");
        cigarette.SendMessage("Update");
        Rigidbody rbody = cigarette.GetComponent<Rigidbody>();
        Console.WriteLine($"force {rbody.force}, torque {rbody.torque}, rolls {cigarette.rollEvent.invocations}, jumps {cigarette.jumpEvent.invocations}");
    }
}
