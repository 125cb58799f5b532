/*
 * Moves a prop with a trail to targetTransform in exactly FLY_FRAMES steps, adding a shrinking
 * sideways drift whose direction depends on which quadrant the target lies in. On arrival it
 * applies PowerFlag to cubeScript and passes CheckDestroyTypeWallFlag on to DestroyMeBySuperPower.
 * Start increments GameEngine's FlyingPropsNum, and both exit paths in Update decrement it. The
 * caller must set the target, the cube, PowerFlag and the wall flag before arrival.
 */
using UnityEngine;

public class Props3PowerScript1 : MonoBehaviour
{
    const float speed = 56;
    public Transform targetTransform;
    public GameCube cubeScript;
    public int cubeType;
    /// <summary>
    /// Start instantiates this prefab and reads a TrailRenderer from its root, so the prefab must
    /// carry one.
    /// </summary>
    public GameObject trailPrefab; // TrailRender

    private UISprite _sprite;
    private int powerFalg;
    private int _frames;
    private float _targetX;
    private float _targetY;
    private int _output = 1;
    private const int FLY_FRAMES = 36;
    private const float OFFSET_SPEED = 16f;
    private float _speedFacter;
    private bool _checkDestroyTypeWallFlag;
    private int offsetDirectionX = 1;
    private int offsetDirectionY = 1;
    private Color _bodyColor = new Color(1, 1, 1, 1);
    private Color _trailColor = new Color(1, 1, 1, 1);

    public bool CheckDestroyTypeWallFlag
    {
        get { return _checkDestroyTypeWallFlag; }
        set { _checkDestroyTypeWallFlag = value; }
    }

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

    public Color BodyColor
    {
        set { _bodyColor = value; }
    }

    public Color TrailColor
    {
        set { _trailColor = value; }
    }


    void Start()
    {
        _frames = 0;
        // Applied once, before the direction to the target is measured; the later moves keep this
        // z value.
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z - 10);
        // The quadrant is measured in world space, and a zero component counts as non-negative.
        // Up-right targets drift the prop down, down-right targets drift it left, up-left targets
        // drift it right, and down-left targets drift it up. For example, an offset of (+3, -2)
        // sets offsetDirectionX to -1, giving a leftward drift.
        Vector3 offsetXY = targetTransform.position - transform.position;
        if (offsetXY.x >= 0 && offsetXY.y >= 0)
        {
            offsetDirectionX = 0;
            offsetDirectionY = -1;
        }
        else if (offsetXY.x >= 0 && offsetXY.y < 0)
        {
            offsetDirectionX = -1;
            offsetDirectionY = 0;
        }
        else if (offsetXY.x < 0 && offsetXY.y >= 0)
        {
            offsetDirectionX = 1;
            offsetDirectionY = 0;
        }
        else
        {
            offsetDirectionX = 0;
            offsetDirectionY = 1;
        }
        //	trail
        GameObject trail = GameObject.Instantiate(trailPrefab) as GameObject;
        trail.transform.parent = transform;
        // Scale and position are reset after parenting, so the trail sits 2 units along the prop's
        // local z and follows the prop's own scale.
        trail.transform.localScale = new Vector3(1, 1, 1);
        trail.transform.localPosition = new Vector3(0, 0, 2);
        TrailRenderer comp = trail.GetComponent(typeof(TrailRenderer)) as TrailRenderer;
        // The trail tapers from 0.03 at its head to 0.001 at its tail.
        comp.startWidth = 0.03f;
        comp.endWidth = 0.001f;

        GameEngine.GetInstance().FlyingPropsNum += 1;
    }

    // Update is called once per frame
    void Update()
    {
        _frames++;
        // If the target is destroyed mid-flight, Unity's null check catches it. The prop then
        // removes itself and balances the counter without touching cubeScript.
        if (targetTransform == null)
        {
            Destroy(gameObject);
            GameEngine.GetInstance().FlyingPropsNum -= 1;
            return;
        }
        if (_frames < FLY_FRAMES)
        {
            // Each step moves by the remaining gap divided by the remaining frames. Frame 1 moves
            // 1/35 of the gap, frame 34 moves 1/2, and frame 35 divides by 1, landing on the
            // target. The divisor is never zero inside this branch.
            var offsetX = (targetTransform.position.x - transform.position.x) / (FLY_FRAMES - _frames);
            var offsetY = (targetTransform.position.y - transform.position.y) / (FLY_FRAMES - _frames);
            transform.position = new Vector3(transform.position.x + offsetX,
                                             transform.position.y + offsetY,
                                             transform.position.z);
            // The drift is added after the homing step, in local space, and shrinks as (36 -
            // frames) * 16 * deltaTime, which is about 9.3 units on frame 1 at 60 fps. The next
            // homing step cancels it, so the prop ends only one small drift step away from the
            // target.
            transform.localPosition = new Vector3(transform.localPosition.x + offsetDirectionX * (FLY_FRAMES - _frames) * OFFSET_SPEED * Time.deltaTime,
                                                  transform.localPosition.y + offsetDirectionY * (FLY_FRAMES - _frames) * OFFSET_SPEED * Time.deltaTime,
                                                                                                  transform.localPosition.z);

        }
        else
        {
            name = "unnamed";
            // Destroy is deferred to the end of the frame, so this branch runs once and the code
            // below still executes.
            Destroy(gameObject);
            GameEngine.GetInstance().FlyingPropsNum -= 1;


            if (cubeScript != null)
            {
                cubeScript.DisplaySuperPowerLightAnim();

                // Same outcomes as the other props: three flags convert the cube, CLEAR and
                // unlisted values go straight to the destroy steps, and POWER_OUTPUT returns after
                // bumping OutputNum.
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
                cubeScript.PowerFruitsLiveOneStepFlag = true;
                // This prop forwards the caller-set wall flag here, instead of the constant false
                // passed by Props3PowerScript and Props4PowerScript.
                cubeScript.DestroyMeBySuperPower(CheckDestroyTypeWallFlag);
            }
        }
    }
}
