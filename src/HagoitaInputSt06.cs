/*
 * Runs a three-dial code lock. Each press steps one dial. When all dials match the answer and stay
 * matched for half a second while the lock close-up is showing, the lock sounds, its button
 * colliders switch off and okevent fires once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class HagoitaInputSt06 : MonoBehaviour {
    public Manager06 mana;
    [SerializeField] private UnityEvent okevent;
    public List<SpriteController> btns;
    public List<Collider> btncols;
    List<int> pushes = new List<int>() { 0, 0, 0 };
    List<int> answers = new List<int>() { 2, 0, 8 };
    bool isclear = false;
    bool isok = false;
    float nontime = 0;
    void Update() {
        if(mana.up_screen.now_up == "UP_Scr06_UPUP_HagoitaShelf_Lock_01"){
            if(isclear && !isok){
                nontime +=Time.deltaTime;
                // The correct input must stay unchanged for 0.5 s. nontime resets when the
                // close-up is left, and BtnCheck resets it when a press breaks the match.
                if(nontime >= 0.5f){
                    isok = true;
                    AudioController.Play("key-in2");
                    for (int i = 0; i < btncols.Count; i++){
                        btncols[i].enabled = false;
                    }
                    okevent.Invoke();
                }

            }
        }else{
            nontime = 0;
        }
    }

    public void OnBtn(int num) {
        AudioController.Play("click");
        pushes[num]++;
        // Dials wrap around. With ten sprites, index 9 plus one gives 10, which resets to 0.
        if (pushes[num] == btns[num].sprite.Count) {
            pushes[num] = 0;
        }
        btns[num].ChangeNum(pushes[num]);
        BtnCheck();
    }

    void BtnCheck() {
        if (MyExtention.ListEqual(pushes, answers)) {
            isclear = true;
        } else {
            isclear = false;
            nontime = 0;
        }
    }
}
