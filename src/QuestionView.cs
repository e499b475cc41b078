using UnityEngine;

/// <summary>
/// Questionnaire: one question at a time with its options (QuestionOptionPreView rows) or a
/// text input, the question count, next and close.
/// </summary>
public class QuestionView : BaseScriptView
{
    public UILabel _des;
    public UILabel _index;
    public GameObject _options;
    public UIInput _input;
    public GameObject _next;
    public UILabel _nextLab;
    public GameObject _exit;

    public QuestionView(GameObject viewObj)
        : base(viewObj)
    {
        _des = _viewSkin.GetSingleProperty("_des") as UILabel;
        _index = _viewSkin.GetSingleProperty("_index") as UILabel;
        _options = _viewSkin.GetSingleProperty("_options") as GameObject;
        _input = _viewSkin.GetSingleProperty("_input") as UIInput;
        _next = _viewSkin.GetSingleProperty("_next") as GameObject;
        _nextLab = _viewSkin.GetSingleProperty("_nextLab") as UILabel;
        _exit = _viewSkin.GetSingleProperty("_exit") as GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
