// Stand-in for the car asset's RCC_Settings, its settings object: only the steering flags that src/ sets.
public class RCC_Settings
{
	static RCC_Settings instance;
	public static RCC_Settings Instance => instance ?? (instance = new RCC_Settings());

	public bool useAccelerometerForSteering;
	public bool useSteeringWheelForSteering;
}
