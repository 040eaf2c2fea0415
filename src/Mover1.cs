using UnityEngine;

// Mover_Mesa1 drives the second obstacle through this type; the logic is Mover's.
public class Mover1 : Mover {
}
