// The battle's GUI (Battle.BattleGUI: the marketplace strip, the resource and warrior indicators,
// the objective countdown, the offer and the menus) is A.MenuDrawer: the battle files name it MD.
global using MD = A.MenuDrawer;
