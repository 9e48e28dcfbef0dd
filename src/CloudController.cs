/*
 * Drives a cloud particle system from weather cards. UpdateController maps the card's cloud type
 * to a particle cap, a color-over-lifetime gradient and an alpha on the material's _TintColor, and
 * starts or stops the system as needed. Awake caches the material and starts a coroutine that, at
 * the end of every frame, sets the particle system's x to that of the background layer the cloud
 * is attached to. UnFollow ends that following. Test repeats the same mapping from the
 * inspector-set Cloud field through a context-menu entry.
 */
using System.Collections;
using UnityEngine;

public class CloudController : PrecipirationController
{
    /// <summary>
    /// Per-type particle caps, alphas and gradients below are chosen by UpdateController's switch;
    /// NoCloud uses none of them.
    /// </summary>
    public int LightCloudMaxParticles;
    public int MediumCloudMaxParticles;
    public int StormCloudMaxParticles;

    public float LightCloudAlpha;
    public float MediumCloudAlpha;
    public float StormCloudAlpha;

    [SerializeField] private ParticleSystem _cloudParticleSystem;

	public CloudType Cloud;

    public Gradient LightColor;
    public Gradient MediumColor;
    public Gradient StormColor;

	private Material _particleSystemMaterial;
    

    private void Awake()
    {
        // sharedMaterial is the material asset itself, so tint changes reach every renderer that
        // shares it.
        _particleSystemMaterial = _cloudParticleSystem.GetComponent<Renderer>().sharedMaterial;
        FollowToBackgroundLayer();
    }

    public override void UpdateController(WeatherCard weatherCard)
    {
        CloudType cloud = weatherCard.CloudType;

        int maxParticles = 0;
        // NoCloud and unlisted types keep this blank gradient, so the color module still gets a
        // value below.
        Gradient gradient = new Gradient();
        ParticleSystem.ColorOverLifetimeModule col = _cloudParticleSystem.colorOverLifetime;
        // Starting from the current tint changes only the alpha channel; NoCloud leaves the
        // previous alpha as it was.
        Color alphaColor = _particleSystemMaterial.GetColor("_TintColor");

        switch (cloud)
        {
            case CloudType.NoCloud:
                maxParticles = 0;

                if(_cloudParticleSystem.isPlaying)
					_cloudParticleSystem.Stop();

				// Clear removes particles already alive, so the clouds vanish at once instead of
				// dying out over their lifetime.
				_cloudParticleSystem.Clear();
                break;
            case CloudType.Light:
                gradient = LightColor;
                maxParticles = LightCloudMaxParticles;
                alphaColor.a = LightCloudAlpha;

				if(!_cloudParticleSystem.isPlaying)
                	_cloudParticleSystem.Play();
                break;
            case CloudType.Medium:
                gradient = MediumColor;
                maxParticles = MediumCloudMaxParticles;
                alphaColor.a = MediumCloudAlpha;

				if(!_cloudParticleSystem.isPlaying)
					_cloudParticleSystem.Play();
                break;
            case CloudType.Storm:
                gradient = StormColor;
                maxParticles = StormCloudMaxParticles;
                alphaColor.a = StormCloudAlpha;
				if(!_cloudParticleSystem.isPlaying)
                	_cloudParticleSystem.Play();
                break;
			// Unlisted types end with maxParticles 0 and the blank gradient, and the play state is
			// left unchanged.
			default:
                break;
        }

        // Records the last applied type, which Test reads.
        Cloud = cloud;
        _particleSystemMaterial.SetColor("_TintColor", alphaColor);
        _cloudParticleSystem.maxParticles = maxParticles;
        col.color = new ParticleSystem.MinMaxGradient(gradient);
    }

    public void FollowToBackgroundLayer()
    {
        StartCoroutine(FollowCoroutine());
    }

    IEnumerator FollowCoroutine()
    {
        Vector3 lastPos = Vector3.zero;
        // Started from Awake, while the background that holds this cloud is still being shown.
        yield return new WaitForEndOfFrame();
        // Runs until UnFollow stops it or the component is disabled or destroyed.
        while (true)
        {
         var pos= MonoSingleton<BackgroundController>.Instance.ParallaxBackground.CloudAttachedLayer.transform.position;
            if (pos != lastPos)
            {
                // Only x follows the layer; y comes from this object's own transform and z is
                // forced to 0.
                _cloudParticleSystem.transform.position = new Vector3(pos.x,transform.position.y, 0);

            }
            yield return new WaitForEndOfFrame();
        }
    }
    public void UnFollow()
    {
        // Stops every coroutine on this component, not just the follow loop;
        // FollowToBackgroundLayer starts following again.
        StopAllCoroutines();
    }

	[ContextMenu("TestCloud")]
	public void Test () 
    {
		CloudType cloud = Cloud;

        int maxParticles = 0;
        Gradient gradient = new Gradient();
        ParticleSystem.ColorOverLifetimeModule col = GetComponent<ParticleSystem>().colorOverLifetime;
        // Uses the particle system and renderer on this same object rather than
        // _cloudParticleSystem, and replaces the material cached in Awake.
        _particleSystemMaterial = GetComponent<Renderer>().sharedMaterial;
        Color alphaColor = _particleSystemMaterial.GetColor("_TintColor");

        switch (cloud)
        {
            case CloudType.NoCloud:
                maxParticles = 0;
                break;
            case CloudType.Light:
                gradient = LightColor;
                maxParticles = LightCloudMaxParticles;
                alphaColor.a = LightCloudAlpha;

                GetComponent<ParticleSystem>().Play();
                break;
            case CloudType.Medium:
                gradient = MediumColor;
                alphaColor.a = MediumCloudAlpha;
                maxParticles = MediumCloudMaxParticles;

                GetComponent<ParticleSystem>().Play();
                break;
            case CloudType.Storm:
                gradient = StormColor;
                maxParticles = StormCloudMaxParticles;
                alphaColor.a = StormCloudAlpha;
                
                GetComponent<ParticleSystem>().Play();
                break;
            default:
                break;
        }
        _particleSystemMaterial.SetColor("_TintColor", alphaColor);
        GetComponent<ParticleSystem>().maxParticles = maxParticles;
        col.color = new ParticleSystem.MinMaxGradient(gradient);
    }
}
