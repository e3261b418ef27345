/// <summary>
/// Template for lifecycle objects: each of the public Init, Destroy, Update, FixedUpdate and
/// LateUpdate methods calls a protected virtual hook that does nothing by default. Subclasses
/// override the hooks, while callers use only the public methods.
/// </summary>
public abstract class ObjectBase
{
	protected ObjectBase()
	{
	}

	public void Init()
	{
		this.OnInit();
	}

	public void Destroy()
	{
		this.OnDestroy();
	}

	public void Update(float deltaTime)
	{
		this.OnUpdate(deltaTime);
	}

	public void FixedUpdate(float deltaTime)
	{
		this.OnFixedUpdate(deltaTime);
	}

	public void LateUpdate(float deltaTime)
	{
		this.OnLateUpdate(deltaTime);
	}

	protected virtual void OnInit()
	{
	}

	protected virtual void OnDestroy()
	{
	}

	protected virtual void OnUpdate(float deltaTime)
	{
	}

	protected virtual void OnFixedUpdate(float deltaTime)
	{
	}

	protected virtual void OnLateUpdate(float deltaTime)
	{
	}
}
