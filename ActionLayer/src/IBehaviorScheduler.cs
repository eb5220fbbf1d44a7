/// <summary>
/// Something GameHub runs every frame from its own Update, LateUpdate and FixedUpdate.
/// </summary>
public interface IBehaviorScheduler
{
    void UpdateFunction();
    void LateUpdateFunction();
    void FixedUpdateFunction();
}
