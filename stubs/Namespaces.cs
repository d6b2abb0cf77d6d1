// Stand-ins of two outside plug-ins' namespaces: MenuInicial names them in `using` lines and calls
// nothing in them. Compiled with src/, where an empty namespace satisfies a `using` line.
namespace GooglePlayGames {
}

namespace AC.LeaderboardsAndAchivementsService {
}
