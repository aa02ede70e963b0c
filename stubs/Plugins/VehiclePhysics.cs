// Stands in for the vehicle-physics package (CarControl, CarDamage, CarCameras, CarVisuals,
// CamSmoothFollow), which is not had here. Nothing is simulated: the classes hold the inputs
// and states that the scripts set and read, and the host reports the surface and the impacts.
using UnityEngine;

// The driver's inputs, which the package's car would act on.
public class CarControl : MonoBehaviour
{
    public float steerInput;
    public float motorInput;
    public float brakeInput;
    public float handbrakeInput;
    public int gearInput;
}

// A repair lasts about a second; m_doBounce is true while it lasts.
public class CarDamage : MonoBehaviour
{
    float repairLeft;

    public bool m_doBounce;

    public void DoBounce()
    {
        m_doBounce = true;
        repairLeft = 1;
    }

    void Update()
    {
        if (!m_doBounce) return;
        repairLeft -= Time.deltaTime;
        if (repairLeft <= 0) m_doBounce = false;
    }
}

// The views in turn: the follow camera, FixedCameras[0], FixedCameras[1]; only the chosen one is enabled.
public class CarCameras : MonoBehaviour
{
    public Camera followCamera;
    public Camera[] FixedCameras;

    public void Next()
    {
        Camera[] views = { followCamera, FixedCameras[0], FixedCameras[1] };
        int current = System.Array.FindIndex(views, view => view.enabled);
        for (int i = 0; i < views.Length; i++) views[i].enabled = i == (current + 1) % views.Length;
    }
}

// The impact of this frame's collision, in the car's own space, and the wheels' skid and surface.
public class CarVisuals : MonoBehaviour
{
    public Vector3 localImpactVelocity;
    public Vector3 localImpactPosition;

    public static float skidValueRL, skidValueRR, skidValueFL, skidValueFR;
    public static bool isNotTerrainSurface = true;
    public static bool alwaysDrawSkidmarks;

    void OnCollisionEnter(Collision collision)
    {
        localImpactPosition = transform.InverseTransformPoint(collision.point);
        localImpactVelocity = Quaternion.Inverse(transform.rotation) * collision.relativeVelocity;
    }

    void LateUpdate()
    {
        localImpactVelocity = Vector3.zero;
        localImpactPosition = Vector3.zero;
    }
}

public class CamSmoothFollow : MonoBehaviour
{
    public static bool followVelocity;
    public static bool bGameOver;
}
