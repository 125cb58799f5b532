/*
 * Moves a prop sprite toward targetTransform with an accelerating ease-in, with no spin or drift.
 * It arrives after FLY_FRAMES frames or as soon as the target is gone, then applies PowerFlag to
 * cubeScript. Unlike the other props, it never touches GameEngine's FlyingPropsNum.
 */
using UnityEngine;

public class Props4PowerScript : MonoBehaviour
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
        offsetDirection = Random.Range(1, 3);
        _sprite = GetComponent(typeof(UISprite)) as UISprite;
        _sprite.MakePixelPerfect();
    }

    // Update is called once per frame
    void Update()
    {
        _frames++;
        // A missing target short-circuits straight to the arrival branch, so the cube is still
        // powered even if the target vanished. Props3PowerScript1 instead exits without changing
        // the cube.
        if (_frames < FLY_FRAMES && targetTransform != null)
        {
            // The fraction of the remaining gap grows by 0.008 per frame: 0.8% on frame 1 and
            // 47.2% on frame 59.
            _speedFacter += 0.008f;
            var offsetX = (targetTransform.position.x - transform.position.x) * (_speedFacter);
            var offsetY = (targetTransform.position.y - transform.position.y) * (_speedFacter);
            transform.position = new Vector3(transform.position.x + offsetX,
                                             transform.position.y + offsetY,
                                             transform.position.z);

        }
        else
        {

            name = "unnamed";
            // Destroy is deferred to the end of the frame, so this branch runs only once and the
            // code below still runs.
            Destroy(gameObject);
            // This class never increments FlyingPropsNum, so it does not decrement it either.


            if (cubeScript != null)
            {
                cubeScript.DisplaySuperPowerLightAnim();
                // CLEAR and unlisted values skip the conversion but still reach the destroy steps
                // below; POWER_OUTPUT returns before them.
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
                cubeScript.DestroyMeBySuperPower(false);
            }
        }
    }
}
