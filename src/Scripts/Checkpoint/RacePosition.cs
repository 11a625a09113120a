using System.Collections.Generic;

// AI cars that passed one checkpoint on one lap, in order
public class RacePosition {
	public List<AIMain> listAiCar = new List<AIMain>();
}
