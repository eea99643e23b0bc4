/*
 * Settings panel handlers wired to UI events. Start caches the shared GameManager, the Animator
 * and the dialog Writer, and sets both audio mixers to the level for slider position 0.7. Open
 * claims the shared UseFuntionUI flag so no other function panel can open, plays the opening
 * animation and freezes camera dragging in TouchMove. The slider handlers map their values through
 * one AnimationCurve onto the mixers, or copy them to the writer's speed. The remaining methods
 * flip the skip flag, open external pages and swap the link panel with the main panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

using Fungus;
namespace Fungus
{
    public class Set : MonoBehaviour
    {
        [SerializeField]
        private Text skipYesNo_Text;
        private GameManager gameManager;
        private Animator anim;
        [SerializeField]
        private Slider sound_Slider;
        [SerializeField]
        private Slider bgm_Slider;
        [SerializeField]
        private Slider wordSpeed_Slider;
        [SerializeField]
        private AudioMixer Sound;
        [SerializeField]
        private AudioMixer BGM;
        [SerializeField]
        private AnimationCurve curve;

        private float soundValue;
        private float BgmValue;
        private Writer writer;
        [SerializeField]
        private GameObject SeeUrl;
        [SerializeField]
        private GameObject all;
        [SerializeField]
        private TouchMove touchMove;

        // Use this for initialization
        void Start()
        {
            // GameObject.Find returns null when no active object has the name Game or SayDialog,
            // so both scene names must exist or later calls throw.
            gameManager = GameObject.Find("Game").GetComponent<GameManager>();
            anim = GetComponent<Animator>();
            // The curve result is scaled by -80, so a curve output of 0 gives 0 dB and an output
            // of 1 gives -80 dB; each parameter name must match one exposed on its mixer.
            Sound.SetFloat("Sound Volume", curve.Evaluate(0.7f) * -80f);
            BGM.SetFloat("BGM Volume", curve.Evaluate(0.7f) * -80f);
            writer = GameObject.Find("SayDialog").GetComponent<Writer>();
        }

        public void Open()
        {
            if (!gameManager.UseFuntionUI)
            {
                gameManager.canUseHouse = false;
                gameManager.UseFuntionUI = true;
                anim.Play("setOpen");
                touchMove.CloseCamMove();
                // Setting ItemReset makes TouchMove zero ItemNum on its next Update.
                touchMove.ItemReset = true;
            }
        }

        public void SkipYesNoCheck()
        {
            // changeWrod stops the second branch from running once the first has flipped
            // skipYesNo; without it a true flag would be set to false and then straight back to
            // true.
            bool changeWrod = false;
            if (gameManager.skipYesNo && !changeWrod)
            {
                changeWrod = true;
                skipYesNo_Text.text = "打工確認按紐：開";
                gameManager.skipYesNo = false;
            }
            if (!gameManager.skipYesNo && !changeWrod)
            {
                changeWrod = true;
                skipYesNo_Text.text = "打工確認按紐：關";
                gameManager.skipYesNo = true;
            }
        }
        public void SoundChange()
        {
            Sound.SetFloat("Sound Volume", curve.Evaluate(sound_Slider.value) * -80f);
        }
        public void BgmChange()
        {
            BGM.SetFloat("BGM Volume", curve.Evaluate(bgm_Slider.value) * -80f);
        }
        public void WordSpeedChange()
        {
            // The slider value is copied unscaled, so the slider's min and max are the writer's
            // speed range.
            writer.writingSpeed = wordSpeed_Slider.value;
        }
        public void OpenUrl(int choose)
        {
            // Only choose values 0 to 4 do anything; choice 0 also marks trophy slot 0 as earned.
            if (choose == 0)//調查表單連結
            {
                GameManager.trophy[0] = 1;
                Application.OpenURL("https://docs.google.com/forms/d/e/YOUR_FORM_ID/viewform?c=0&w=1");
             }
            if (choose == 1)
            {
                Application.OpenURL("http://job.cityservice.example/");
            }
            if (choose == 2)
            {
                Application.OpenURL("https://www.facebook.com/examplejobcenter");
            }
            if(choose == 3)
            {
                Application.OpenURL("https://www.facebook.com/exampletrainingcenter/timeline/");
            }
            if(choose == 4)
            {
                Application.OpenURL("http://www.taiwanjobs.gov.tw/Internet/index/index.aspx");
            }
        }

        public void UrlOpenOrClose(bool open)
        {
            // The two objects are kept in opposite states, so exactly one of the main panel and
            // the link panel is visible.
            if(open)
            {
                all.SetActive(false);
                SeeUrl.SetActive(true);
            }
            if (!open)
            {
                all.SetActive(true);
                SeeUrl.SetActive(false);
            }
        }
    }

}
