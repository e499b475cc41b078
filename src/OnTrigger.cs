using UnityEngine;

/// <summary>A snake head's trigger callback.</summary>
public delegate void OnTrigger(Collider collision);
