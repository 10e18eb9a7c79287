/// <summary>
/// Declares the one method, taking an int, that a pooled object implements.
/// </summary>
public interface IPooledObject
{
	void OnObjectSpawnedUsingPool(int obstacleNumber);
}
