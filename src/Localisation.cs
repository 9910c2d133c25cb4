/*
 * Holds every localized string the UI reads, plus the two fonts, as public fields. In Awake it
 * turns Application.systemLanguage into its name string and stores it in Language. It then
 * overwrites the fields with the set for Russian, English, German or Spanish, and any other
 * language gets the English set. Every branch assigns every string field, so neither the
 * initializers nor Inspector edits to those fields survive Awake; only the fonts come from the
 * Inspector. LocalText reads these fields and Language in its Start.
 */
using UnityEngine;

public class Localisation : MonoBehaviour {

    /// <summary>
    /// LocalText uses _ruFnt only when Language is Russian, so German and Spanish accented text is
    /// drawn with _enFnt.
    /// </summary>
    public Font _enFnt;
    public Font _ruFnt;
    /// <summary>
    /// Holds the SystemLanguage member name, such as "Russian" or "German"; this class and
    /// LocalText compare against these exact spellings.
    /// </summary>
    public string Language;

    public string _txtBuy = "Buy";
    public string _txtLook = "Look";


    /// <summary>
    /// These get overwritten in Awake; LocalText reads _txtAnim1 to _txtAnim11 through its
    /// t-prefixed enum members.
    /// </summary>
    public string _txtAnim1 = "Star";
	public string _txtAnim2 = "Star";
	public string _txtAnim3 = "Star";
	public string _txtAnim4 = "Star";
	public string _txtAnim5 = "BStaruy";
	public string _txtAnim6 = "Star";
	public string _txtAnim7 = "Star";
	public string _txtAnim8 = "Star";
	public string _txtAnim9 = "Star";
	public string _txtAnim10 = "Star";
	public string _txtAnim11 = "BStaruy";
	public string _txtAnim12 = "Star";


    public string _txtProp1 = "Star";
	public string _txtProp2 = "Star";
	public string _txtProp3= "Star";
	public string _txtProp4= "Star";
	public string _txtProp5= "BStaruy";
	public string _txtProp6 = "Star";
	public string _txtProp7= "BStaruy";
	public string _txtProp8 = "Star";
	public string _txtProp9 = "Star";
	public string _txtProp10 = "Star";
	public string _txtProp11 = "Star";
	public string _txtProp12 = "Star";
	public string _txtProp13 = "BStaruy";
	public string _txtProp14 = "Star";
	public string _txtProp15 = "BStaruy";
	public string _txtProp16 = "Star";

    /// <summary>
    /// LocalText's Com1 to Com3 display the obj comments, with a smaller font in Russian.
    /// </summary>
    public string _comment1obj = string.Empty;
    public string _comment2obj = string.Empty;
    public string _comment3obj = string.Empty;

    public string _comment1b = string.Empty;
    public string _comment2b = string.Empty;
    public string _comment3b = string.Empty;

    /// <summary>
    /// Shown through LocalText's comBill entries; the newline in the first two splits each one over
    /// two lines.
    /// </summary>
    public string _commentBill1 = string.Empty;
    public string _commentBill2 = string.Empty;
    public string _commentBill3 = string.Empty;

    public string _Options = string.Empty;
    public string _Purshase = string.Empty;
    public string _Share = string.Empty;

    /// <summary>
    /// A second name set for six of the props, paired by number with _txtProp2, 5, 7, 10, 13 and
    /// 15.
    /// </summary>
    public string _txtProp10b = "Лабутен";
    public string _txtProp13b = "Денежный гном ";
    public string _txtProp15b = "Осьминог 80 lvl";
    public string _txtProp2b = "Пес миллионера";
    public string _txtProp5b = "Гениальный мозг";
    public string _txtProp7b = "Супер знак";


    void Awake()
    {

       
        // Concatenating with string.Empty calls ToString on the SystemLanguage enum, so Language
        // holds the member name, for example "Russian". Every comparison here and in LocalText
        // relies on that.
        Language = string.Empty + Application.systemLanguage;
        if (Language == "Russian") {
            _txtBuy = "Купить";
            _txtLook = "Смотреть";

            // The money amounts and intervals here match those in the other branches; only the
            // wording differs, so they should be changed together.
            _comment1obj = "Приносит 500$ каждые 10 сек";
            _comment2obj = "Приносит 1000$ каждые 30 сек";
            _comment3obj = "Двойная прибыль каждые 50 сек";

            _comment1b = "Приносит 3000$ каждые 10 сек";
            _comment2b = "Приносит 5000$ каждые 30 сек";
            _comment3b = "Тройная прибыль каждые 50 сек";

            _commentBill1 = "Пачка баксов\n +100$ за тап";
            _commentBill2 = "Мешок баксов\n +500$ за тап";
            _commentBill3 = "Всё включено!";

            _Options = "Опции";
            _Purshase = "Покупки";
            _Share = "Поделиться";

            _txtAnim1 = "Мафия";
			_txtAnim2 = "Джекпот";
			_txtAnim3 = "M L G";
			_txtAnim4 = "Майкл Джексон";
			_txtAnim5 = "Звездные войны";
			_txtAnim6 = "TopSecret";
			_txtAnim7 = "Флирт";
			_txtAnim8 = "Стикман свободы";
			_txtAnim9 = "M L G";
			_txtAnim10 = "Стриптиз";
			_txtAnim11 = "Мортал комбат";
			_txtAnim12 = "Top secret";

			_txtProp1 = "Тачка";
			_txtProp2 = "Счастливый пёс";
			_txtProp3 = "Особняк";
			_txtProp4 = "Яхта";
			_txtProp5 = "Сумасшедший мозг";
			_txtProp6 = "Покемон";
			_txtProp7 = "Дорожный знак";
			_txtProp8 = "Терминатор";
			_txtProp9 = "Байк";
			_txtProp10 = "Красная туфелька";
			_txtProp11 = "Самолет";
			_txtProp12 = "Оскар";
			_txtProp13 = "Гном";
			_txtProp14 = "Forbes";
			_txtProp15 = "Осьминог удачи";
			_txtProp16 = "Фальшивки";

            // A second set of assignments to these same six fields follows, so the later values
            // are the ones that remain; for example, _txtProp5b ends as the genius-brain name
            // rather than the crazy-brain one.
            _txtProp15b = "Осьминог 80 lvl";
            _txtProp13b = "Денежный гном ";
            _txtProp5b = "Сумасшедший мозг";
            _txtProp7b = "Дорожный знак";
            _txtProp10b = "Красная туфелька";
            _txtProp2b = "Счастливый пёс";

            _txtProp15b = "Осьминог 80 lvl";
            _txtProp13b = "Денежный гном ";
            _txtProp5b = "Гениальный мозг";
            _txtProp7b = "Супер знак";
            _txtProp10b = "Лабутен";
            _txtProp2b = "Пес миллионера";
        }
		 else if (Language == "English") {
            _txtBuy = "Buy";
            _txtLook = "Look";

            _comment1obj = "500$ profit every 10 sec";
            _comment2obj = "1000$ profit every 30 sec";
            _comment3obj = "double cash every 50 sec";

            _comment1b = "3000$ profit every 10 sec";
            _comment2b = "5000$ profit every 30 sec";
            _comment3b = "triple cash every 50 sec";

            _commentBill1 = "Bundle of dollars\n100$ for tap";
            _commentBill2 = "Bag of money\n500$ for tap";
            _commentBill3 = "All inclusive";

            _Options = "Options";
            _Purshase = "Purchase";
            _Share = "Share";


            _txtAnim1 = "Mafia";
			_txtAnim2 = "Jackpot";
			_txtAnim3 = "MLG";
			_txtAnim4 = "Michael Jackson";
			_txtAnim5 = "Star Wars";
			_txtAnim6 = "Top Secret";
			_txtAnim7 = "Flirt";
			_txtAnim8 = "Stickman of Liberty";
			_txtAnim9 = "MLG";
			_txtAnim10 = "Striptease";
			_txtAnim11 = "Mortal combat";
			_txtAnim12 = "Top secret";

			_txtProp1 = "Auto";
			_txtProp2 = "Lucky dog";
			_txtProp3 = "Penthouse";
			_txtProp4 = "Yacht";
			_txtProp5 = "Crazy brain";
			_txtProp6 = "Pokemon";
			_txtProp7 = "Road sign";
			_txtProp8 = "Terminator";
			_txtProp9 = "Moto";
			_txtProp10 = "Red heel";
			_txtProp11 = "Air";
			_txtProp12 = "Oskar";
			_txtProp13 = "Rainbow Gnome";
			_txtProp14 = "Forbes";
			_txtProp15 = "Happy octopus";
			_txtProp16 = "Fake money";

           
            _txtProp15b = "Oktopus 80 lvl";
            _txtProp13b = "Money gnome";
            _txtProp5b = "Genius brain";
            _txtProp7b = "Super sign";
            _txtProp10b = "Louboutin";
            _txtProp2b = "Millionaire’s dog";
        }
        else if (Language == "German") {
            _txtBuy = "Kaufen";
            _txtLook = "Ansehen";

            _comment1obj = "500$ Profit jede 10 sek";
            _comment2obj = "1000$ Profit jede 30 sek";
            // The leading space in this string and in the two German triple and all-inclusive
            // texts is shown as typed.
            _comment3obj = " dubliere Profit jede 50 sek";

            _comment1b = "3000$ Profit jede 10 sek";
            _comment2b = "5000$ Profit jede 30 sek";
            _comment3b = " triple Profit jede 50 sek";

            _commentBill1 = "Dollar Bündel\n100$ für tap";
            _commentBill2 = "Geldsack\n500$ für tap";
            _commentBill3 = " all inclusive";

            _Options = "Options";
            _Purshase = "Einkauf";
            _Share = "Abgeben";


            _txtAnim1 = "Mafia";
			_txtAnim2 = "Jackpot";
			_txtAnim3 = "MLG";
			_txtAnim4 = "Michael Jackson";
			_txtAnim5 = "Krieg der Sterne";
			_txtAnim6 = "TopSecret";
			_txtAnim7 = "Flirt";
			_txtAnim8 = "Freiheitsstick";
			_txtAnim9 = "MLG";
			_txtAnim10 = "Striptease";
			_txtAnim11 = "Kampf der Sterblichen";
			_txtAnim12 = "Top secret";

			_txtProp1 = "Auto";
			_txtProp2 = "Erfolgreich Hund";
			_txtProp3 = "Penthouse";
			_txtProp4 = "Jacht";
			_txtProp5 = "verrückt Gehirn ";
			_txtProp6 = "Pokemon";
			_txtProp7 = "Wegmarke";
			_txtProp8 = "Terminator";
			_txtProp9 = "Motorrad";
			_txtProp10 = "Rot Schuhabsatz";
			_txtProp11 = "Flugzeug ";
			_txtProp12 = "Oskar";
			_txtProp13 = "Regenbogenfarbig Gnom";
			_txtProp14 = "Forbes";
			_txtProp15 = "fröhlich Oktopus ";
			_txtProp16 = "Falschgeld";

            _txtProp15b = "Oktopus 80 lvl";
            _txtProp13b = "Geld Gnom";
            _txtProp5b = "genialische Gehirn";
            _txtProp7b = "Super Wegmarke";
            _txtProp10b = "Louboutin";
            _txtProp2b = "Der Hund die Millionär";

        }
        else if (Language == "Spanish") {

            _txtProp15b = "Pulpo de 80 lvl";
   
            _txtBuy = "comprar";
            _txtLook = "Mirar";

            _comment1obj = "500$ ingreso cada 10 sec";
            _comment2obj = "1000$ ingreso cada 30 sec";
            _comment3obj = "doble ingreaso cada 50 sec";

            _comment1b = "3000$ ingreso cada 10 sec";
            _comment2b = "5000$ ingreso cada 30 sec";
            _comment3b = "triple ingreaso cada 50 sec";

            _commentBill1 = "fajo de dólares\n100$ por tap";
            _commentBill2 = "saco de dinero\n500$ por tap";
            _commentBill3 = "Todo Incluido";

            _Options = "opciónes";
            _Purshase = "compra";
            _Share = "compartir";


            _txtAnim1 = "Mafia";
			_txtAnim2 = "Jackpot";
			_txtAnim3 = "MLG";
			_txtAnim4 = "Michael Jackson";
			_txtAnim5 = "Guerras estelares";
			_txtAnim6 = "TopSecret";
			_txtAnim7 = "Flirt";
			_txtAnim8 = "Stick de libertad";
			_txtAnim9 = "MLG";
			_txtAnim10 = "Striptease";
			_txtAnim11 = "Mortal combat";
			_txtAnim12 = "Top secret";

			_txtProp1 = "Auto";
			_txtProp2 = "Perro afortunado";
			_txtProp3 = "Chalet";
			_txtProp4 = "Yate";
			_txtProp5 = "Cerebro loco";
			_txtProp6 = "Pokemon";
			_txtProp7 = "señal de tráfico";
			_txtProp8 = "Terminator";
			_txtProp9 = "Moto";
			_txtProp10 = "Tacón rojo";
			_txtProp11 = "avión";
			_txtProp12 = "Oskar";
			_txtProp13 = "Gnomo irisado";
			_txtProp14 = "Forbes";
			_txtProp15 = "Pulpo alegre";
			_txtProp16 = "Dinero falso";

            _txtProp15b = "Pulpo de 80 lvl";
            _txtProp13b = "Gnomo de dinero";
            _txtProp5b = "Cerebro genial";
            _txtProp7b = "Supra señal";
            _txtProp10b = "Louboutin";
            _txtProp2b = "Perro de millonario";
        }
        else {
			_txtProp15b = "Oktopus 80 lvl";
            _txtBuy = "Buy";
            _txtLook = "Look";

            _comment1obj = "500$ profit every 10 sec";
            _comment2obj = "1000$ profit every 30 sec";
            _comment3obj = "double cash every 50 sec";

            _comment1b = "3000$ profit every 10 sec";
            _comment2b = "5000$ profit every 30 sec";
            _comment3b = "triple cash every 50 sec";

            _commentBill1 = "Bundle of dollars\n100$ for tap";
            _commentBill2 = "Bag of money\n500$ for tap";
            _commentBill3 = "All inclusive";

            _Options = "Options";
            _Purshase = "Purchase";
            _Share = "Share";


            _txtAnim1 = "Mafia";
			_txtAnim2 = "Jackpot";
			_txtAnim3 = "MLG";
			_txtAnim4 = "Michael Jackson";
			_txtAnim5 = "Star Wars";
			_txtAnim6 = "Top Secret";
			_txtAnim7 = "Flirt";
			_txtAnim8 = "Stickman of Liberty";
			_txtAnim9 = "MLG";
			_txtAnim10 = "Striptease";
			_txtAnim11 = "Mortal combat";
			_txtAnim12 = "Top secret";

			_txtProp1 = "Auto";
			_txtProp2 = "Lucky dog";
			_txtProp3 = "Penthouse";
			_txtProp4 = "Yacht";
			_txtProp5 = "Crazy brain";
			_txtProp6 = "Pokemon";
			_txtProp7 = "Road sign";
			_txtProp8 = "Terminator";
			_txtProp9 = "Moto";
			_txtProp10 = "Red heel";
			_txtProp11 = "Air";
			_txtProp12 = "Oskar";
			_txtProp13 = "Rainbow Gnome";
			_txtProp14 = "Forbes";
			_txtProp15 = "Happy octopus";
			_txtProp16 = "Fake money";

			// _txtProp15b is assigned at the start of this branch and again here with the same
			// value, so the second assignment leaves it unchanged.
			_txtProp15b = "Oktopus 80 lvl";
            _txtProp13b = "Money gnome";
            _txtProp5b = "Genius brain";
            _txtProp7b = "Super sign";
            _txtProp10b = "Louboutin";
            _txtProp2b = "Millionaire’s dog";
        }
      
        }


void Update () {
	}
}
