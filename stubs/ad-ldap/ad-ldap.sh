#!/usr/bin/env bash
# Stand-in for Active Directory: Debian's slapd with the AD-like schema and the sample
# domain of this folder, on ldap://127.0.0.1:389/.
#   ad-ldap.sh start   load sample.ldif into a fresh database and start slapd
#   ad-ldap.sh stop    stop the slapd that start began (by its pid)
# Its files live in $AD_LDAP_RUN (default /tmp/prinovex-ad-ldap).
set -eu
# the hosts mapping of the program is not for slapd: it would listen twice on 127.0.0.1
unset LD_PRELOAD NSS_WRAPPER_HOSTS
here=$(cd "$(dirname "$0")" && pwd)
run=${AD_LDAP_RUN:-/tmp/prinovex-ad-ldap}

stop() {
  if [ -f "$run/slapd.pid" ]; then
    pid=$(cat "$run/slapd.pid")
    kill "$pid" 2>/dev/null || true
    for _ in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.1; done
    rm -f "$run/slapd.pid"
  fi
}

case "${1:-}" in
  start)
    stop
    rm -rf "$run/db" && mkdir -p "$run/db"
    sed "s/'ou'/'OU'/; s/'dc'/'DC'/" /etc/ldap/schema/core.schema > "$run/core.schema"
    sed "s|@RUN@|$run|g; s|@HERE@|$here|g" "$here/slapd.conf" > "$run/slapd.conf"
    slapadd -q -f "$run/slapd.conf" -l "$here/sample.ldif"
    slapd -f "$run/slapd.conf" -h ldap://127.0.0.1:389/
    for _ in $(seq 50); do
      ldapsearch -x -H ldap://127.0.0.1:389/ -b "" -s base >/dev/null 2>&1 && exit 0
      sleep 0.1
    done
    echo "slapd did not answer" >&2; exit 1 ;;
  stop) stop ;;
  *) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
