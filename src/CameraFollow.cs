using UnityEngine;

/// <summary>
/// The run's camera. It opens with a move from where the scene puts it to its place behind the player
/// (the camera animation), then follows the player at offset: closely along the road, and in height only
/// on the ground, when the player leaves the height band, or after AdjustCameraPos. Shake adds a short
/// tremble on top.
/// </summary>
public class CameraFollow : MonoBehaviour
{
    public static CameraFollow instace;

    //相对角色的位置
    private Vector3 offset = new Vector3(4f, 3f, -14f);

    //各轴跟随速度
    private Vector3 followSpeed = new Vector3(30f, 4f, 4f);

    //跳跃时高度不跟随的范围
    private float heightRange = 4f;

    //开场镜头动画时间
    private float startAnimationTime = 1.5f;

    //震屏时间和幅度
    private float shakeTime = 0.3f;
    private float shakeStrength = 0.3f;

    private Vector3 origFollowSpeed;
    private Vector3 followPos;
    private Vector3 startPos;
    private float animationTimeLeft;
    private float shakeTimeLeft;
    private bool isAdjusting;

    void Awake()
    {
        instace = this;
        origFollowSpeed = followSpeed;
    }

    void Start()
    {
        startPos = transform.position;
        followPos = startPos;
        if (PlayerController.Instance != null)
        {
            followPos = PlayerController.Instance.transform.position + offset;
        }
        animationTimeLeft = startAnimationTime;
    }

    void LateUpdate()
    {
        if (animationTimeLeft > 0f)
        {
            animationTimeLeft -= Time.deltaTime;
            transform.position = Vector3.Lerp(startPos, followPos, 1f - Mathf.Max(animationTimeLeft, 0f) / startAnimationTime);
            return;
        }
        Vector3 pos = followPos;
        if (shakeTimeLeft > 0f)
        {
            shakeTimeLeft -= Time.deltaTime;
            pos += new Vector3(Random.Range(-shakeStrength, shakeStrength), Random.Range(-shakeStrength, shakeStrength), 0f);
        }
        transform.position = pos;
    }

    /// <summary>
    /// Called each physics step with the player's position and whether it stands on the ground.
    /// </summary>
    public void UpdatePos(Vector3 playerPos, bool isGrounded)
    {
        Vector3 target = playerPos + offset;
        float dt = Time.deltaTime;
        followPos.x = Mathf.Lerp(followPos.x, target.x, Mathf.Clamp01(followSpeed.x * dt));
        followPos.z = Mathf.Lerp(followPos.z, target.z, Mathf.Clamp01(followSpeed.z * dt));
        if (isGrounded || isAdjusting || Mathf.Abs(target.y - followPos.y) > heightRange)
        {
            followPos.y = Mathf.Lerp(followPos.y, target.y, Mathf.Clamp01(followSpeed.y * dt));
            if (Mathf.Abs(target.y - followPos.y) < 0.1f)
            {
                isAdjusting = false;
            }
        }
    }

    //让镜头高度重新对准角色
    public void AdjustCameraPos()
    {
        isAdjusting = true;
    }

    public void ChangeFollowSpeed(Vector3 speed)
    {
        followSpeed = speed;
    }

    public void RecoverFollowSpeed()
    {
        followSpeed = origFollowSpeed;
    }

    public void Shake()
    {
        shakeTimeLeft = shakeTime;
    }

    //开场镜头动画是否在播放
    public bool IsEnabledCameraAnimation()
    {
        return animationTimeLeft > 0f;
    }
}
