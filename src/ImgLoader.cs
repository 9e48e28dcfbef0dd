/*
 * Runs a modal GUI for choosing a landscape photo and marking a horizon on it. ShowForm pauses the
 * game and, if no image is held yet, opens the file dialog; Update polls for the chosen path,
 * loads it through WWW and rejects images narrower than 1.3:1. An accepted image is shrunk to a
 * 480-pixel-wide working copy whose sampled data feeds ImageEditor.FindHorizont, and the user
 * steps through it in 60-pixel bands while tuning two scrollbars. After the last band, the
 * collected data and the full texture go to ImageEditor.setAlfa, and Finish or Cancel close the
 * form and restore time.
 */
using UnityEngine;



public class ImgLoader : MonoBehaviour
{

    /// <summary>
    /// none hides the whole GUI, waiting_load shows only the spinner, and setup_horizont and
    /// main_screen show the buttons and the image.
    /// </summary>
    enum Stages
    {
        none,
        select_file,
        waiting_load,
        setup_horizont,
        main_screen
    }
    /// <summary>
    /// The working width must be a whole multiple of the band step, or the equality check after
    /// Next is never met; 480 / 60 gives 8 Next clicks.
    /// </summary>
    int _work_area = 480;
    int _work_step = 60;

    Rect _top_btn_pos;
    Rect _label_pos;
    Rect _cancel_pos;
    Rect _texture_pos;

    Rect _param_pos;
    Rect _gray_pos;
    Rect _ok_pos;


    Rect _background;

    Rect wait_pos;
    Rect wait_rect;
    string fileName = string.Empty;
    Texture2D _texture;
    Texture2D _small_texture;
    Texture2D _horizont_texture;
    public GUISkin _skin;

    /// <summary>
    /// Both are scrollbar values from 0 to 1; _param reaches FindHorizont inverted, as 1 - _param.
    /// </summary>
    float _param = 0.3f;
    float _gradient = 0.3f;
    int _start_pos = 0;

    /// <summary>
    /// Set in Start; the static ShowForm reads it, so ShowForm must not run before this component
    /// has started.
    /// </summary>
    static ImgLoader _instance;

    Stages _STAGE = Stages.none;

    WWW _loader = null;


    float[] _img_data;
    float[] _final_data;

    bool _show_error = false;

    long _start_time = System.DateTime.Now.Ticks;

    bool _showForm = false;

    float _delta = 0.1f;

    public GUIMouseBehavor mouse;

    public Texture _waitTexture;

    /// <summary>
    /// Column (0 to 3) and row (0 to 2) of the current spinner cell in a 4 by 3 sheet.
    /// </summary>
    int _waitX;
    int _waitY;
    float _time;



    public static void ShowForm()
    {
        Loger.AddToLog("Show ImgLoader Form");
        _instance._showForm = true;
        _instance.mouse.enabled = _instance._showForm;
        _instance.OnStart();
        // Scaled game time stays frozen until HideForm sets timeScale back to 1; the OnGUI spinner
        // reads wall-clock ticks, so it keeps running.
        Time.timeScale = 0;
    }

    void HideForm()
    {
        _STAGE = Stages.none;
        Loger.AddToLog("Hide ImgLoader Form");
        _showForm = false;
        mouse.enabled = _showForm;
        Time.timeScale = 1;
    }

    // Use this for initialization
    void Start()
    {
        _instance = this;
        _STAGE = Stages.none;

        // All rectangles are in GUI pixels, derived from the screen size at start and measured
        // down from the GetBanerGUIDy offset; only the texture and label rectangles are recomputed
        // later.
        _background = new Rect(0, BanerMng.GetBanerGUIDy(), Screen.width, Screen.height);

        _top_btn_pos = new Rect(Screen.width * 0.05f, BanerMng.GetBanerGUIDy() + Screen.height / 50, Screen.width * 0.9f, Screen.height / 10);
        _label_pos = new Rect(Screen.width * 0.05f, _top_btn_pos.yMax + Screen.height / 50, Screen.width * 0.9f, Screen.height / 10);

        _param_pos = new Rect(Screen.width * 0.1f, 7 * Screen.height / 10, Screen.width * 0.8f, Screen.height / 11);
        _gray_pos = new Rect(Screen.width * 0.1f, 8f * Screen.height / 10f, Screen.width * 0.8f, Screen.height / 11);
        _ok_pos = new Rect(Screen.width * 0.55f, 9f * Screen.height / 10f, Screen.width * 0.4f, Screen.height / 11);

        _cancel_pos = new Rect(Screen.width * 0.05f, 9 * Screen.height / 10, Screen.width * 0.4f, Screen.height / 10);

        _texture = null;

        float wait_size = Screen.width / 5;

        wait_pos = new Rect((Screen.width - wait_size) / 2, ((Screen.height - wait_size) / 2), wait_size, wait_size);
        // UV window one quarter wide and one third high that selects one cell of the spinner
        // sheet; it starts at the second column.
        wait_rect = new Rect(0.25f, 0, 0.25f, 1.0f / 3);

        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    public void OnStart()
    {
        // A texture kept from an earlier session is shown again, and the file dialog opens only
        // when there is none.
        if (_texture != null)
        {
            UpdateTexturePosition();
        }
        _STAGE = Stages.main_screen;
        if (_texture == null)
        {
            LoadImage();
        }
    }
    void Update()
    {
        // Polls Caller for a chosen path every frame, even while the form is hidden; a non-empty
        // path starts a load at once.
        if (fileName == string.Empty)
        {
            fileName = Caller.GetImgPath();
        }

        if (fileName != string.Empty)
        {
            Debug.Log("Beginning load at time: " + Time.time);
            _show_error = false;
            _loader = new WWW("file://" + fileName);
            fileName = string.Empty;

            _STAGE = Stages.waiting_load;
        }



        if (_loader != null && _loader.isDone)
        {
            Debug.Log("File has finished being loaded at " + Time.time);
            // Landscape check: 1600x1200 gives 1.33 and passes, while 1280x1024 gives 1.25 and
            // shows the error.
            if (1.0f * _loader.texture.width / _loader.texture.height < 1.3f)
            {
                _show_error = true;
                _texture = null;
                _horizont_texture = null;
                _loader = null;
                _STAGE = Stages.main_screen;
            }
            else
            {
                _texture = ImageEditor.makeCopy(_loader.texture);
                UpdateTexturePosition();

                float scale = (float)_texture.height / _texture.width;
                _small_texture = ImageEditor.makeCopy(_texture);
                // Shrinks the copy to the working width while keeping its aspect; for example,
                // 1920x1080 becomes 480x270.
                TextureScale.Point(_small_texture, _work_area, (int)(scale * _work_area));
                ImageEditor.Smooth(_small_texture, 1);
                
                _img_data = ImageEditor.GetData(_small_texture, 0.3f);
                // One entry per working column, passed by ref to every FindHorizont call.
                _final_data = new float[_small_texture.width];


                _horizont_texture = new Texture2D(_small_texture.width, _small_texture.height, TextureFormat.ARGB32, false);

                Destroy(_small_texture);

                Debug.Log("Loaded image into texture");

                _loader = null;
                _start_pos = 0;
                UpdateHorizont();

                _STAGE = Stages.setup_horizont;
            }
            Resources.UnloadUnusedAssets();
            System.GC.Collect();

        }

    }

    void LoadImage()
    {
        Caller.ShowImgSelectDialog();
    }
    void UpdateTexturePosition()
    {
        _show_error = false;
        float scale = (float)_texture.height / _texture.width;

        _texture_pos = new Rect(Screen.width * 0.05f, 0, Screen.width * 0.9f, 0);
        _texture_pos.height = scale * _texture_pos.width;

        _texture_pos.y = _top_btn_pos.yMax + Screen.height / 50;

        _label_pos = new Rect(_texture_pos);
        _label_pos.height = Screen.height / 10;
        _label_pos.y = _texture_pos.yMax + Screen.height / 50;
    }
    void OnGUI()
    {
        if (_STAGE != Stages.none)
        {
            GUI.skin = _skin;

            GUI.Box(_background, string.Empty);
            if (_STAGE == Stages.waiting_load)
            {
                // Ticks are 100 ns, so dividing by 10,000,000 gives seconds. The sheet advances at
                // most one cell per OnGUI call once 0.1 s has built up, and leftover time carries
                // into later calls.
                long delta = System.DateTime.Now.Ticks - _start_time;
                _time += delta / 10000000.0f;
                Debug.Log(_time);
                _start_time = System.DateTime.Now.Ticks;
                if (_time > _delta)
                {
                    Debug.Log("+1");
                    _time -= _delta;
                    _waitX++;
                    if (_waitX > 3)
                    {
                        _waitX = 0;
                        _waitY++;
                        if (_waitY > 2)
                        {
                            _waitY = 0;
                        }
                    }
                    wait_rect.x = wait_rect.width * (_waitX);
                    wait_rect.y = wait_rect.height * _waitY;

                }



                GUI.DrawTextureWithTexCoords(wait_pos, _waitTexture, wait_rect);

            }
            else
            {
                if (GUI.Button(_cancel_pos, "Cancel"))
                {
                    Cancel();
                }
                if (GUI.Button(_top_btn_pos, "Load image"))
                {
                    LoadImage();
                }


                if (_texture != null)
                {
                    GUI.DrawTexture(_texture_pos, _texture);
                }

                if (_show_error)
                {
                    GUI.Label(_label_pos, "You have to choise landscape image!");
                }

                // Finish is offered only once a texture exists and no horizon setup is in
                // progress.
                if (_STAGE == Stages.main_screen && _texture != null && GUI.Button(_ok_pos, "Finish"))
                {
                    Done();
                }

                if (_STAGE == Stages.setup_horizont)
                {
                    GUI.Label(_label_pos, "Setup horizont using scrolls");
                    // A range of 0 to 1.1 with a thumb size of 0.1 lets the value run from 0 to 1;
                    // any change redraws the current band.
                    float val = GUI.HorizontalScrollbar(_param_pos, _param, 0.1f, 0, 1.1f);
                    if (val != _param)
                    {
                        _param = val;
                        UpdateHorizont();
                    }

                    val = GUI.HorizontalScrollbar(_gray_pos, _gradient, 0.1f, 0, 1.1f);
                    if (val != _gradient)
                    {
                        _gradient = val;
                        UpdateHorizont();
                    }
                    GUI.DrawTexture(_texture_pos, _horizont_texture);
                    if (GUI.Button(_ok_pos, "Next"))
                    {

                        // Next first redraws the band just left in magenta, then previews the new
                        // band in red; eight clicks step the range from 0 up to 480.
                        _start_pos += _work_step;
                        if (_start_pos < _work_area)
                        {
                            ImageEditor.FindHorizont(_horizont_texture, ref _final_data, _img_data, _start_pos - _work_step, _start_pos, 1 - _param, _gradient, Color.magenta);
                            UpdateHorizont();
                        }

                        // After the last band, the full-size texture is replaced by setAlfa's
                        // result built from _final_data, and the overlay is dropped.
                        if (_start_pos == _work_area)
                        {
                            _texture = ImageEditor.setAlfa(_texture, _final_data, 5);
                            _horizont_texture = null;
                            _STAGE = Stages.main_screen;
                        }
                    }
                }

            }
        }
    }

    /// <summary>
    /// Done and Cancel both only hide the form; _texture keeps whatever was loaded or processed,
    /// and OnStart shows it again next time.
    /// </summary>
    void Done()
    {
        HideForm();
    }
    void Cancel()
    {
        HideForm();
    }

    void UpdateHorizont()
    {
        // Does nothing until an accepted image has created the overlay and the sampled data.
        if (_horizont_texture != null && _img_data != null)
        {
            long time = System.DateTime.Now.Ticks;
            ImageEditor.FindHorizont(_horizont_texture, ref _final_data, _img_data, _start_pos, _start_pos + _work_step, 1 - _param, _gradient, Color.red);
            time = System.DateTime.Now.Ticks - time;
            // Ticks / 10,000 gives milliseconds for the debug log.
            time = time / 10000;
            Debug.Log("FindHorizont: " + time);

            System.GC.Collect();
        }
    }
}
