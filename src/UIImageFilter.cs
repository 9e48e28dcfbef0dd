using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Component used to assign a new material on an Image.material. This way, each image will have its own material instance.
/// </summary>
[RequireComponent(typeof(Image))]
public class UIImageFilter : MonoBehaviour
{
	[SerializeField]
	protected Image _filterImage;

	protected Material _filterMaterial;

	public Material Material => _filterMaterial;

	public Image FilterImage => _filterImage;

	//---------------------------------------------------------------------- MONO BEHAVIOUR METHODS -------------------------------//

	private void Awake()
	{
		_filterMaterial = Instantiate(_filterImage.material);
		_filterImage.material = _filterMaterial;
	}
}
