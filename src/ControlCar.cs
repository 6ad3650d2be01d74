/*
 * Drives a two-wheeled physics car from two on-screen axis controls. Update adds the two axis
 * values and turns the result into a motor speed and a rotation torque, each scaled by the sum of
 * the car's base and upgraded parts. FixedUpdate then applies them: it powers the wheel joints
 * chosen by the drive train, and it adds torque only while inAir is set, which DetectCar does.
 * Start reads the mute flag and builds the mass, suspension and tire physics once from the same
 * base-plus-upgrade sums, so part changes made after Start are not applied.
 */
using UnityEngine;
using SimpleInputNamespace;

public class ControlCar : MonoBehaviour
{
    public Car car;
    public WheelJoint2D fWheel;
    public WheelJoint2D rWheel;
    public Rigidbody2D fWheelRB;
    public Rigidbody2D rWheelRB;
    public float inputSensitivity;
    public bool inAir;
    public float drivePitch;

    private GameController gameControl;
    private AudioSource audio;

    private Rigidbody2D rb;
    private float movement;
    private float rotate;
    private float basePitch;
    private AxisInputUI left;
    private AxisInputUI right;
    private float axisIn;
    // Start is called before the first frame update
    void Start()
    {
        gameControl = GameObject.Find("GameController").GetComponent<GameController>();
        audio = GetComponent<AudioSource>();
        basePitch = audio.pitch;
        if (gameControl.muted)
        {
            audio.mute = true;
        } else
        {
            audio.mute = false;
        }
        left = GameObject.Find("Left").GetComponent<AxisInputUI>();
        right = GameObject.Find("Right").GetComponent<AxisInputUI>();
        rb = transform.GetComponent<Rigidbody2D>();
        setCarStats();
    }

    private void Update()
    {
        // The two axes are added, so opposite values from the two controls cancel to zero. axisIn
        // is also the flag drive reads to decide whether to power the wheels.
        axisIn = left.axis.value + right.axis.value;
        // The sign is flipped, so a positive axis gives a negative motor speed. For example,
        // axisIn 1 with speedChange values of 300 and 200 gives a motorSpeed of -500.
        movement = -axisIn * (car.baseEngine.speedChange + car.upgradedEngine.speedChange);
        rotate = -axisIn * (car.baseWeightReduction.rotateSpeedChange + car.upgradedWeightReduction.rotateSpeedChange);
    }

    void FixedUpdate()
    {
        drive();
        rotateCar();
    }

    private void drive()
    {
        // With no input both motors are released so the car coasts, and the engine pitch eases
        // back toward the value read in Start.
        if (axisIn == 0)
        {
            fWheel.useMotor = false;
            rWheel.useMotor = false;
            audio.pitch = Mathf.Lerp(audio.pitch, basePitch, Time.deltaTime*1.5f);
            return;
        }
        // Max torque comes from the summed maxSpeedChange fields, so the engine parts set both how
        // fast and how hard the powered wheels turn.
        JointMotor2D motor = new JointMotor2D
        {
            motorSpeed = movement,
            maxMotorTorque = car.baseEngine.maxSpeedChange + car.upgradedEngine.maxSpeedChange
        };
        // A drive train matching none of the three cases powers no wheel, though the pitch below
        // still rises.
        if (car.driveTrain == Car.DriveTrain.FrontWheel)
        {
            fWheel.useMotor = true;
            fWheel.motor = motor;
        } else if (car.driveTrain == Car.DriveTrain.RearWheel)
        {
            rWheel.useMotor = true;
            rWheel.motor = motor;
        } else if (car.driveTrain == Car.DriveTrain.AllWheel)
        {
            fWheel.useMotor = true;
            rWheel.useMotor = true;
            fWheel.motor = motor;
            rWheel.motor = motor;
        }
        audio.pitch = Mathf.Lerp(audio.pitch, drivePitch, Time.deltaTime * 2f);
    }

    private void rotateCar()
    {
        // On the ground the input only drives the wheels. In the air it also spins the body,
        // scaled by the fixed time step.
        if (inAir)
        {
            rb.AddTorque(rotate * Time.fixedDeltaTime);
        }
    }

    private void setCarStats()
    {
        // The body mass adds the car's base mass to the mass of every base and upgraded part.
        rb.mass = car.baseMass + car.baseEngine.mass + car.baseSuspension.mass + car.baseWeightReduction.mass + car.upgradedEngine.mass + car.upgradedSuspension.mass + car.upgradedWeightReduction.mass;
        // One suspension value is shared by both wheels, with its travel set at 90 degrees.
        JointSuspension2D susStats = new JointSuspension2D
        {
            dampingRatio = car.baseSuspension.dampRate + car.upgradedSuspension.dampRate,
            frequency = car.baseSuspension.frequency + car.upgradedSuspension.frequency,
            angle = 90
        };
        fWheel.suspension = susStats;
        rWheel.suspension = susStats;

        fWheelRB.mass = car.baseTires.mass + car.upgradedTires.mass;
        rWheelRB.mass = car.baseTires.mass + car.upgradedTires.mass;

        // Each wheel gets its own new material, built from the same summed friction and bounce.
        fWheelRB.sharedMaterial = new PhysicsMaterial2D
        {
            friction = car.baseTires.friction + car.upgradedTires.friction,
            bounciness = car.baseTires.bounce + car.upgradedTires.bounce
        };
        rWheelRB.sharedMaterial = new PhysicsMaterial2D
        {
            friction = car.baseTires.friction + car.upgradedTires.friction,
            bounciness = car.baseTires.bounce + car.upgradedTires.bounce
        };
    }
}
