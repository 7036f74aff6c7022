/*
 * Shows the bonuses of the player's food truck grade. Init loads the saved truck data, using grade
 * 0 when there is none, and clears the text list. It then calls TruckinfoSetting, which reads the
 * m_Foodtruck row for that grade. TruckinfoSetting builds one localized line for each positive
 * bonus (move, score, gold, bonus) and writes those lines into one panel of infolist. The OK and
 * back buttons both play the Parent_Pop return-to-game animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MyBestTruckPop : BackClickPop
{
    public UISprite mybesttruck;
    private int truckGrade;
    private int effect_index;
    public CarPortTruck MyTruck;
    public List<ParticleSystem> effectstar = new List<ParticleSystem>();
    public List<GameObject> infolist = new List<GameObject>();
    public List<string> infotxtlist;
    public UILabel titletxt;
    public UISprite truckinfobg;
    public GameObject okbtn;

    public void Init()
    {
        myfoodtruckdata data = DataManager.LoadFromPlayerPrefs<myfoodtruckdata>("myfoodtruckdata");
        truckGrade = data != null ? data.m_MyFoodTruckGrade : 0;
        // TruckinfoSetting appends to this list, so clearing it first stops a reopened popup from
        // showing its lines twice.
        infotxtlist.Clear();
        TruckinfoSetting();
    }

    
    IEnumerator EffectStart()
    {
        yield return new WaitForSeconds(0.5f);
       
    }

    public void mybesttruckinfosetting()
    {
        
      
    }

    public void TruckinfoSetting()
    {
        // index ends as the number of positive bonuses minus one, and that number picks the panel
        // in infolist. For example, with only moveplus and goldplus positive, index is 1, so the
        // second panel shows two lines. With no positive bonus it stays -1 and nothing is shown.
        int index = -1;

        if(TableDataManager.Instance.m_Foodtruck[truckGrade].moveplus > 0)
        {
            string Text = TableDataManager.Instance.GetLocalizeText(120) + TableDataManager.Instance.m_Foodtruck[truckGrade].moveplus.ToString();
            infotxtlist.Add(Text);
            ++index;
        
        }
        if (TableDataManager.Instance.m_Foodtruck[truckGrade].scoreplus > 0)
        {
            string Text = TableDataManager.Instance.GetLocalizeText(121) + TableDataManager.Instance.m_Foodtruck[truckGrade].scoreplus.ToString();
            infotxtlist.Add(Text);
            ++index;
        }
        if (TableDataManager.Instance.m_Foodtruck[truckGrade].goldplus > 0)
        {
            string Text = TableDataManager.Instance.GetLocalizeText(122) + TableDataManager.Instance.m_Foodtruck[truckGrade].goldplus.ToString();
            infotxtlist.Add(Text);
            ++index;
        }
        if (TableDataManager.Instance.m_Foodtruck[truckGrade].bonusplus > 0)
        {
            string Text = TableDataManager.Instance.GetLocalizeText(123) + TableDataManager.Instance.m_Foodtruck[truckGrade].bonusplus.ToString();
            infotxtlist.Add(Text);
            ++index;
        }

        if (index >= 0)
        {
            infolist[index].SetActive(true);

            // The chosen panel's infotxt needs at least as many labels as there are lines in
            // infotxtlist.
            for (int i = 0; i < infotxtlist.Count; ++i)
            {
                infolist[index].GetComponent<truckinfotxt>().infotxt[i].text = infotxtlist[i];
            }
        }
    }
    
    public void Okclick()
    {
        gameObject.GetComponent<Parent_Pop>().ComeBackGame();
    }

    public override void BackButtonClick()
    {
        Okclick();
    }
}
