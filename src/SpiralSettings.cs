using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// Settings for a spiral of particle arms.
/// </summary>
public struct SpiralSettings {
	public int numArms; // Initial number of arms
	public int numPPA; // Particles per arm
	public float partSep; // Particle separation distance
	public float turnDist; // Turn distance from center
	public float vertDist; // Vertical distance from center
	/// <summary>
	/// Given as a position within the range of angles where particles spawn.
	/// </summary>
	public float originOffset; // Where in the range of angles that particles spawn before Start() is called
	public float turnSpeed; // How fast particles follow along the line. Units/second
	/// <summary>
	/// 1.0f shows particles at full intensity immediately.
	/// </summary>
	public float fade; // How fast particles fade in to full color intensity. Use 1.0f for particles to be instantly full intensity
	public float size; // Particle shader point diameter.
}
