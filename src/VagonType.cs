/// <summary>
/// Wagon kinds; UNDEFINED comes first, so a default-initialized field holds it as zero.
/// </summary>
public enum VagonType {
	UNDEFINED,	
	Cannon,
	Cargo,
	Cistern,
	Coal,
	Gold,
	Hopper,
	Metal,
	PassengerMed,
	PassengerOld,
	Rocket1,
	Rocket2,
	Rocket3,
	Tank,
	Wood,
	PassengerJap4,
	ToxicCistern,
	PassengerJap5,
	PassengerGerm6,
	Crates,
	CratesTent,
	Barrel
}
