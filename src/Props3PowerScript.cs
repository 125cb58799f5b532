/*
 * Drives a spinning prop sprite that homes in on targetTransform over a fixed number of frames
 * while drifting sideways, then removes itself and applies its PowerFlag to cubeScript. Start adds
 * one to GameEngine's FlyingPropsNum and the arrival branch takes it back off, so the counter
 * tracks props that are still in flight. PowerFlag only has to be set before the arrival frame,
 * because it is read nowhere else.
 */
using UnityEngine;

public class Props3PowerScript : MonoBehaviour
{
    const float speed = 56;
    public Transform targetTransform;
    public GameCube cubeScript;
    public int cubeType;

    private UISprite _sprite;
    private int powerFalg;
    private int _frames;
    private float _targetX;
    private float _targetY;
    private int _output = 1;
    private const int FLY_FRAMES = 60;
    private float _speedFacter;
    private int offsetDirection = 1;

    public int PowerFlag
    {
        get { return powerFalg; }
        set { powerFalg = value; }
    }

    public int Output
    {
        get { return _output; }
        set { _output = value; }
    }

    void Start()
    {
        _frames = 0;
        // Random.Range with int arguments excludes the upper bound, so this yields 1 or 2 with
        // equal odds, which picks a rightward or a leftward drift.
        offsetDirection = Random.Range(1, 3);
        _sprite = GetComponent(typeof(UISprite)) as UISprite;
        _sprite.MakePixelPerfect();

        // Paired with the decrement in the arrival branch; this prop has no other exit path.
        GameEngine.GetInstance().FlyingPropsNum += 1;
    }

    // Update is called once per frame
    void Update()
    {
        // The flight is counted in frames, not seconds, so it always takes FLY_FRAMES - 1 updates,
        // which is about one second at 60 fps.
        _frames++;

        // Spins 640 degrees per second about the z axis, independent of frame rate.
        transform.Rotate(new Vector3(0, 0, 1), 640 * Time.deltaTime);

        if (_frames < FLY_FRAMES)
        {
            // The fraction of the remaining gap covered each frame grows by 0.008, so the motion
            // speeds up: frame 1 covers 0.8% of the gap, frame 10 covers 8%, and frame 59 covers
            // 47.2%.
            _speedFacter += 0.008f;
            var offsetX = (targetTransform.position.x - transform.position.x) * (_speedFacter);
            var offsetY = (targetTransform.position.y - transform.position.y) * (_speedFacter);
            transform.position = new Vector3(transform.position.x + offsetX,
                                             transform.position.y + offsetY,
                                             transform.position.z);
            // The sideways push in local x shrinks linearly. At 60 fps it is 59 * 30 / 60 = 29.5
            // units on frame 1 and 0.5 units on frame 59. Later homing steps pull the prop back
            // toward the target, so the path bows out and then curves in.
            if (offsetDirection == 1)
            {
                transform.localPosition = new Vector3(transform.localPosition.x + (FLY_FRAMES - _frames) * 30 * Time.deltaTime,
                                                      transform.localPosition.y,
                                                     transform.localPosition.z);
            }
            else
            {
                transform.localPosition = new Vector3(transform.localPosition.x - (FLY_FRAMES - _frames) * 30 * Time.deltaTime,
                                                  transform.localPosition.y,
                                                 transform.localPosition.z);
            }

        }
        else
        {

            name = "unnamed";
            // Destroy takes effect at the end of the frame, so the rest of this branch still runs
            // and Update is not called again.
            Destroy(gameObject);
            GameEngine.GetInstance().FlyingPropsNum -= 1;


            // With no cube attached, the prop simply vanishes and has no effect.
            if (cubeScript != null)
            {
                cubeScript.DisplaySuperPowerLightAnim();
                // The three cube-changing flags convert the cube. SUPER_POWER_CLEAR, and any
                // unlisted value, skip the conversion but still reach the destroy steps below.
                // POWER_OUTPUT only bumps OutputNum and returns early, skipping both of those
                // steps. DisplaySuperPowerLightAnim has already run in every case.
                switch (powerFalg)
                {
                    case GameCubeEnum.PWER_NORMAL:
                        {
                            cubeScript.ChangeToPowerCube(GameCubeEnum.PWER_NORMAL, true);
                            break;
                        }
                    case GameCubeEnum.PWER_HYBRID:
                        {
                            cubeScript.ChangeToPowerCube(GameCubeEnum.PWER_HYBRID, true);
                            break;
                        }
                    case GameCubeEnum.PWER_SPECIAL:
                        {
                            cubeScript.ChangeToPowerCube(GameCubeEnum.PWER_SPECIAL, true);
                            break;
                        }
                    case SuperPowerButtonManager.SUPER_POWER_CLEAR:
                        {
                            break;
                        }
                    case GameCubeEnum.POWER_OUTPUT:
                        {
                            cubeScript.OutputNum += 1;
                            return;
                        }
                }
                // Reached for every PowerFlag except POWER_OUTPUT.
                cubeScript.PowerFruitsLiveOneStepFlag = true;
                cubeScript.DestroyMeBySuperPower(false);
            }
        }
    }
}
