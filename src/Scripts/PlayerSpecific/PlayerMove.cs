/*
 * Turns normalised input from the input scripts into motor, brake and steer values on CarControl,
 * and into camera and beacon actions. StartMe must run before the other methods because it fetches
 * every component they use. Forward and Turn do nothing outside stepInGame, but the first non-zero
 * input during stepInGameButNotReady switches the game to stepInGame.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour {
    #region Variables
    public AnimationCurve TURN_CURVE_STICK;
    public AnimationCurve TURN_CURVE_WHEEL;
    public AnimationCurve TURN_CURVE_TILT;
    public AnimationCurve FORWARD_CURVE;


    private CameraMove myCameraMove;
    private ManageGUI myGui;
    private CarControl m_CarControl; // The CarController component, for controlling the rigidbody
    private CarPhysics myCar;



    /// <summary>
    /// Full brake value applied when the input pushes against the current direction of travel.
    /// </summary>
    private float breakForce=1; // 0:soft 0.99:full hard	

    private GyroManage myGyrophare;
    #endregion

    #region Init
    public void StartMe() {
        m_CarControl = (CarControl)this.GetComponent(typeof(CarControl));
        myCar = (CarPhysics)this.GetComponent(typeof(CarPhysics));

        myCameraMove=(CameraMove)GameObject.Find("Main Camera").GetComponent(typeof(CameraMove));
        myGui=(ManageGUI)GameObject.Find("GuiControl").GetComponent(typeof(ManageGUI));
        myGyrophare=(GyroManage)GameObject.Find("Player").GetComponent(typeof(GyroManage));
    }
    #endregion

    #region  Haveractions
    public void Forward(float force) { // from -1 to 1	
        if (Config.Step!=Config.stepInGame) {
            if (Config.Step == Config.stepInGameButNotReady && force != 0) {
                // The input that starts the game is itself dropped; driving takes effect from the
                // next call.
                Config.Step = Config.stepInGame;
            }
            return;
        }

        // The curve takes the magnitude and the sign is put back afterwards: a force of -0.5
        // evaluates the curve at 0.5 and negates the result.
        float finalForce=FORWARD_CURVE.Evaluate(Mathf.Abs(force))*Mathf.Sign(force);

        // Braking applies only when the input is above 0.01, speed is above 1, and their signs
        // differ; at speed 10 with force -0.8 the brake is 1 while the motor is negative, and
        // below speed 1 the motor reverses directly.
        if (Mathf.Abs(finalForce)>0.01f && Mathf.Abs(myCar.Speed)>1 && Mathf.Sign(myCar.Speed)!=Mathf.Sign(finalForce)) {
            m_CarControl.brakeInput=breakForce;
        } else {
            m_CarControl.brakeInput=0;
        }

        m_CarControl.motorInput=finalForce;
    }

    public void Turn(float force) {		
        if (Config.Step!=Config.stepInGame) {
            if (Config.Step == Config.stepInGameButNotReady && force != 0) {
                Config.Step = Config.stepInGame;
            }
            return;
        }

        float finalForce=0;
        // The PadMode values match the pads MyAircraft leaves visible: 1 is the stick, 2 the
        // wheel, and anything else is tilt.
        if (Config.PadMode==1) {
            finalForce=TURN_CURVE_STICK.Evaluate(Mathf.Abs(force))*Mathf.Sign(force);
        } else if (Config.PadMode==2) {		
            finalForce=TURN_CURVE_WHEEL.Evaluate(Mathf.Abs(force))*Mathf.Sign(force);
        } else {
            finalForce=TURN_CURVE_TILT.Evaluate(Mathf.Abs(force))*Mathf.Sign(force);
        }
        // steerInput is 70% of the curve output, so a curve value of 1 gives 0.7.
        finalForce*=0.7f;
        m_CarControl.steerInput=finalForce;
    }

    public void ResetView(bool b) {
        if (Config.Step!=Config.stepInGame && Config.Step!=Config.stepInGameButNotReady) return;
        myCameraMove.setResetView(b);
    }

    public void RotateView(float x,float y) {
        myCameraMove.setRotate(new Vector3(x,y,0));
    }

    public void Action() {
        if (Config.Step!=Config.stepInGame && Config.Step!=Config.stepInGameButNotReady) return;
        // rien pour le moment
    }

    public void Breaks() {
        if (Config.Step!=Config.stepInGame && Config.Step!=Config.stepInGameButNotReady) return;
        // The brake button drives the beacon here; RefreshBreakTexture receives the negation of
        // SetGyro's result.
        bool retour=myGyrophare.SetGyro();
        myGui.RefreshBreakTexture(!retour);
    }

    public void Reset() {
        m_CarControl.motorInput=0;
        m_CarControl.steerInput=Utils.nbRandomSens()*0.6f;
        // Reset releases the motor, sets half brake, forces the beacon and restores the default
        // brake texture.
        m_CarControl.brakeInput=0.5f;
        myGyrophare.SetForceGyro();
        myGui.RefreshBreakTexture(false);
    }
    #endregion
}
