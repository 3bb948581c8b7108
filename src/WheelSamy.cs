/*
 * Adds a WheelCollider at start, built from the public tuning fields. Each frame it pushes drive
 * torque, brake, steering and grip into the collider. If a model is assigned, it also places and
 * spins that model from a downward raycast and the collider's rpm. Brake and handbrake scale their
 * friction fields, and steering scales maxSteeringAngle.
 */
using UnityEngine;

public class WheelSamy : MonoBehaviour
{
    // Параметры колеса
    public float radius = 0.34f;
    public float suspensionTravel = 0.20f;
    public float damping = 3500;
    public float grip = 1f;
    public int brakeFriction = 3500;
    public int handBrakeFriction = 1500;
    public float maxSteeringAngle = 30;
    
    // Компоненты 
    WheelCollider wheel;
    public Transform Model;

    // Прочие данные 
    float wheelRotationAngle = 0;
    float PosY;
    // Значения участвующие в расчетах 
    public float brake;
    public float handbrake;
    public float driveTorque;
    public float steering;
    public float massWheel;

    public float OnGround;
    void Start()
    {
        // Создаем и настраиваем компонент WheelCollider 
        wheel = gameObject.AddComponent<WheelCollider>();
        wheel.radius = radius;
        wheel.mass = massWheel;
        wheel.suspensionDistance = suspensionTravel;
        JointSpring SuspensionSpring = wheel.suspensionSpring;
        // Spring stiffness is twenty times the damper, so damping 3500 gives a spring of 70000.
        SuspensionSpring.spring = damping * 20;
        SuspensionSpring.damper = damping;
        wheel.suspensionSpring = SuspensionSpring;
    }

    public float RotationVelosity;
    
    void Update()
    {
        RotationVelosity = wheel.rpm * Mathf.PI * wheel.radius / 8.3f;
        // Присваиваем рассчет 3д модели
        if (Model != null)
        {
            Ray ray = new Ray(transform.position, -transform.up);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 10))
            {
                OnGround = hit.distance;
            }
            else
            {
                // With the default radius plus travel of 0.54, a value of 5 fails the next test
                // and leaves PosY unchanged.
                OnGround = 5;
            }

            if (OnGround < radius + suspensionTravel)
            {

                // A hit at 0.3 with radius 0.34 gives PosY 0.04. Outside the range, PosY keeps its
                // last value.
                PosY = radius - OnGround;
            }
            Model.transform.localPosition = new Vector3(0, PosY, 0);
            // Высчитываем вращение модели колеса самостоятельно
            wheelRotationAngle = Mathf.Repeat(wheelRotationAngle + Time.deltaTime * wheel.rpm * 6, 360);
            // The steer angle shown here is the one assigned at the end of the previous Update.
            Model.transform.localRotation = Quaternion.Euler(wheelRotationAngle, wheel.steerAngle, 0);
        }
        WheelFrictionCurve forwardFriction = wheel.forwardFriction;
        forwardFriction.stiffness = grip;
        wheel.forwardFriction = forwardFriction;
        WheelFrictionCurve sidewaysFriction = wheel.sidewaysFriction;
        // With grip 0.8, forward stiffness is 0.8 and sideways stiffness is 0.64.
        sidewaysFriction.stiffness = grip * grip;
        wheel.sidewaysFriction = sidewaysFriction;
        // Оставшиеся параметры присваиваются WheelCollider'у 
        wheel.motorTorque = driveTorque;
        // Both brakes add, so with the defaults a full brake and handbrake give 3500 + 1500 =
        // 5000.
        wheel.brakeTorque = brakeFriction * brake + handBrakeFriction * handbrake;
        wheel.steerAngle = maxSteeringAngle * steering;
    }
}
