/* A native AI of the tests: it drives at the enemy and shoots at it through the COM interfaces
   that Plugins hands to Initialize. Built without DebugInfo when NO_DEBUG_INFO is defined. */
#include <math.h>
#include <stdio.h>

typedef struct { void **vtbl; } Com;
typedef long (*GetFloat)(Com *, float *);
typedef long (*GetInt)(Com *, int *);
typedef long (*SetFloat)(Com *, float);
typedef long (*ShootFn)(Com *, float, short *);
typedef unsigned long (*AddRefFn)(Com *);

static Com *parameters, *myDisc, *enemyDisc;
static char info[64];

static float get(Com *o, int slot)
{
    float value = 0;
    ((GetFloat)o->vtbl[slot])(o, &value);
    return value;
}

void Initialize(int gm, Com *p, Com *my, Com *enemy, Com *bullets)
{
    parameters = p;
    myDisc = my;
    enemyDisc = enemy;
    ((AddRefFn)p->vtbl[1])(p);
    ((AddRefFn)my->vtbl[1])(my);
    ((AddRefFn)enemy->vtbl[1])(enemy);
}

void Proceed(float delta)
{
    /* IDelphiMyDisc: GetPositionX 4, GetPositionY 5, SetAccelerationOn 10, Shoot 13;
       IDelphiDisc: GetPositionX 4, GetPositionY 5. */
    float angle = atan2f(get(enemyDisc, 5) - get(myDisc, 5), get(enemyDisc, 4) - get(myDisc, 4));
    short shot;
    ((SetFloat)myDisc->vtbl[10])(myDisc, angle);
    ((ShootFn)myDisc->vtbl[13])(myDisc, angle, &shot);
}

#ifndef NO_DEBUG_INFO
const char *DebugInfo(void)
{
    /* IDelphiParameters: ARENA_WIDTH 10, ARENA_HEIGHT 11. */
    snprintf(info, sizeof info, "arena %gx%g", get(parameters, 10), get(parameters, 11));
    return info;
}
#endif
