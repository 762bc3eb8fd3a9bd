/*
 * A touch button that drives a named virtual input axis from both NGUI press messages and Unity
 * EventSystem pointer events. Buttons sharing axisName share one axis, so a left button with
 * axisValue -1 and a right one with 1 can feed the same Horizontal axis. Each press event moves
 * the axis toward axisValue, and each release moves it toward 0, by at most responseSpeed times
 * deltaTime per call.
 */
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityStandardAssets.CrossPlatformInput
{
    public class AxisTouchButtonNGUI : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        private AxisTouchButtonNGUI m_PairedWith;
        private CrossPlatformInputManager.VirtualAxis m_Axis;
        public string axisName = "Horizontal";
        public float axisValue = 1f;
        public float responseSpeed = 3f;
        public float returnToCentreSpeed = 3f;


        void OnEnable()
        {
            // The first button registers the axis; later buttons fetch the existing one, so all
            // their writes land on the same value.
            if(!CrossPlatformInputManager.AxisExists(this.axisName))
            {
                m_Axis = new CrossPlatformInputManager.VirtualAxis(axisName);
                CrossPlatformInputManager.RegisterVirtualAxis(m_Axis);
            }
            else
            {
                m_Axis = CrossPlatformInputManager.VirtualAxisReference(this.axisName);
            }
            FindPairedButton();
        }

        void FindPairedButton()
        {
            var otherAxisButtons = FindObjectsOfType(typeof(AxisTouchButtonNGUI)) as AxisTouchButtonNGUI[];
            if(otherAxisButtons != null)
            {
                for(int i = 0; i < otherAxisButtons.Length; i++)
                {
                    // If several other buttons share the name, the last one found becomes the
                    // pair.
                    if(otherAxisButtons[i].axisName == axisName && otherAxisButtons[i] != this)
                    {
                        m_PairedWith = otherAxisButtons[i];
                    }
                }
            }
        }


        void OnDisable()
        {
            // reset the axis when disabled
            m_Axis.Remove();
        }


        public void OnPointerDown(PointerEventData data)
        {
            Move();
        }


        public void OnPointerUp(PointerEventData data)
        {
            Stop();
        }


        void OnPress(bool isPress)
        {
            if(isPress)
            {
                Move();
            }
            else
            {
                Stop();
            }
        }

        void Move()
        {
			if (m_PairedWith == null)
				FindPairedButton();
			
			// Example: responseSpeed 3 at a deltaTime of 0.02 moves the value 0.06 from where it
			// is, never past axisValue.
			var newValue = Mathf.MoveTowards(m_Axis.GetValue, this.axisValue, responseSpeed*Time.deltaTime);
			m_Axis.Update(newValue);
        }

        void Stop()
        {
			var newValue = Mathf.MoveTowards(m_Axis.GetValue, 0, responseSpeed*Time.deltaTime);
            m_Axis.Update(newValue);
        }

    }
}
