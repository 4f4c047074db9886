/*
 * Plays a car's gear-shift, brake, coin and crash sounds from the vehicle components on the same
 * object. Start reads the vehicle controller and mobile input and builds one child AudioSource per
 * clip; only the brake source loops and starts at once, silently. Each frame, Update either mutes
 * everything when either GameSound flag is off, or sets brake loudness from wheel speed and brake
 * input and plays the shift clip when the input reports a gear change. Collisions play the crash
 * clip louder for faster, more head-on hits.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarSoundController : MonoBehaviour
{
    public AudioClip gearChange;
    private AudioSource gearChangeSource;

    public AudioClip brakeAudio;
    private AudioSource brakeSource;

    public AudioClip goldNoise;
    private AudioSource goldSource;

    public AudioClip crashAudio;
    private AudioSource crashSource;

    private BRIDAVEX.VehicleController vehicleController;
    private BRIDAVEX.VehicleMobileInput vehicleMobileInput;
    private float volume = 1;//音量
    public float gearChangeVolume = 0.5f;//换挡音效音量
    public float brakeVolume = 0.5f;//刹车音效音量
    public float goldVolume = 1;//金币音效音量

    private float maxSpeed;//最大速度
    private float volumeFactor;//音效调节参数

    void Start()
    {
        vehicleController = GetComponent<BRIDAVEX.VehicleController>();
        vehicleMobileInput = GetComponent<BRIDAVEX.VehicleMobileInput>();
        maxSpeed = vehicleController.maxSpeedForward;

        //换挡声
        gearChangeSource = CreateAudioSource(gearChange, false, false, Vector3.zero);

        //刹车声
        brakeSource = CreateAudioSource(brakeAudio, true, true, Vector3.zero);

        //金币声
        goldSource = CreateAudioSource(goldNoise, false, false, Vector3.zero);

        //碰撞声
        crashSource = CreateAudioSource(crashAudio, false, false, Vector3.zero);
    }

    void Update()
    {
        // While either flag is off this runs every frame and stops the brake loop; Update never
        // restarts it, only OpenSound does.
        if (!GameSound.nSound || !GameSound.nSoundCar)
        {
            setCanPlay(false);
            return;
        }

        float gearSound = gearChangeVolume * volume;
        float goldSound = goldVolume * volume;

        // For example, average wheel speed 5 with max speed 50 and full brake gives 5/50*10*1 = 1,
        // so full volume is reached at a tenth of max speed.
        brakeVolume = AverageWheelVelo() / maxSpeed * 10 * vehicleController.brakeInput;
        brakeVolume = Mathf.Clamp01(brakeVolume);
        brakeSource.volume = brakeVolume;

        //切换档位，产生换挡音
        if (vehicleMobileInput.IsChanged)
        {
            gearChangeSource.volume = gearSound;
            gearChangeSource.PlayOneShot(gearChange);
            // Clearing the flag consumes the change, so the clip plays once per change rather than
            // every frame.
            vehicleMobileInput.IsChanged = false;
        }

        //金币音效
        goldSource.volume = goldSound;
    }

    //创建播放器
    AudioSource CreateAudioSource(AudioClip clip, bool loop, bool playImmediately, Vector3 position)
    {
        GameObject audioObject = new GameObject("audio");
        audioObject.transform.parent = transform;
        audioObject.transform.localPosition = position;
        audioObject.transform.localRotation = Quaternion.identity;

        AudioSource audioSource = audioObject.AddComponent<AudioSource>();
        audioSource.clip = clip;
        audioSource.playOnAwake = false;
        if (loop)
        {
            // Looping sources start at volume 0, so the brake loop that plays at once stays silent
            // until Update sets its volume.
            audioSource.volume = 0;
            audioSource.loop = true;
        }
        else
        {
            audioSource.loop = false;
        }

        if (playImmediately)
            audioSource.Play();

        return audioSource;
    }

    //获取轮子速度
    float AverageWheelVelo()
    {
        float speed = 0;
        foreach (var wheel in vehicleController.wheelData)
            speed += wheel.velocity.magnitude;

        // An empty wheelData array makes this 0/0, which is NaN for floats.
        return speed / vehicleController.wheelData.Length;
    }

    //碰撞音效
    void OnCollisionEnter(Collision collInfo)
    {
        if (!GameSound.nSound || !GameSound.nSoundCar)
            return;

        // Only the first contact is checked; if its own collider is on the CarWheel layer, no
        // sound plays.
        if (collInfo.contacts.Length > 0 && collInfo.contacts[0].thisCollider.gameObject.layer != LayerMask.NameToLayer("CarWheel"))
        {
            if (collInfo.gameObject.tag.Contains("Borderline"))
                return;
            // Example: relative speed 10 gives 0.8; a head-on hit makes the next factor
            // clamp01(1.3) = 1, and the remap gives 0.8*0.5+0.5 = 0.9, so crash volume stays
            // between 0.5 and 1.
            volumeFactor = Mathf.Clamp01(collInfo.relativeVelocity.magnitude * 0.08f);
            volumeFactor *= Mathf.Clamp01(0.3f + Mathf.Abs(Vector3.Dot(collInfo.relativeVelocity.normalized, collInfo.contacts[0].normal)));
            volumeFactor = volumeFactor * 0.5f + 0.5f;
            crashSource.volume = volumeFactor;
            crashSource.PlayOneShot(crashAudio);
        }
    }

    //播放金币声音
    public void PlayGoldVoice()
    {
        // Only GameSound.nSound is checked here, not nSoundCar.
        if(GameSound.nSound)
            goldSource.Play();
    }

    //状态切换
    public void setCanPlay(bool canPlay)
    {
        if (canPlay)
            OpenSound();
        else
            CloseSound();
    }

    //开启声音
    public void OpenSound()
    {
        gearChangeSource.volume = gearChangeVolume * volume;

        // CloseSound stops the brake loop, so it is restarted only if not already playing.
        if (!brakeSource.isPlaying)
            brakeSource.Play();

        goldSource.volume = goldVolume * volume;
    }

    //关闭声音
    public void CloseSound()
    {
        // Unity's object test lets this run before Start has created the sources.
        if (gearChangeSource)
            gearChangeSource.volume = 0;

        if (brakeSource)
            brakeSource.Stop();

        if (goldSource)
            goldSource.volume = 0;
    }
}
